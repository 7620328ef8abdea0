namespace ExportComputerTabDll.Properties {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public sealed class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        private Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ExportComputerTabDll.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string ExportComputerTabDllBrowseText {
            get {
                return ResourceManager.GetString("ExportComputerTabDllBrowseText", resourceCulture);
            }
        }
        
        public static string ExportComputerTabDllDestFolderSelMsg {
            get {
                return ResourceManager.GetString("ExportComputerTabDllDestFolderSelMsg", resourceCulture);
            }
        }
        
        public static string ExportComputerTabDllGBText {
            get {
                return ResourceManager.GetString("ExportComputerTabDllGBText", resourceCulture);
            }
        }
        
        public static string ExportComputerTabDllMBText {
            get {
                return ResourceManager.GetString("ExportComputerTabDllMBText", resourceCulture);
            }
        }
        
        public static string ExportComputerTabDllMymuveeText {
            get {
                return ResourceManager.GetString("ExportComputerTabDllMymuveeText", resourceCulture);
            }
        }
        
        public static string ExportComputerTabDllOptionInvalidMsg {
            get {
                return ResourceManager.GetString("ExportComputerTabDllOptionInvalidMsg", resourceCulture);
            }
        }
        
        public static string ExportComputerTabDllOptionNoneMsg {
            get {
                return ResourceManager.GetString("ExportComputerTabDllOptionNoneMsg", resourceCulture);
            }
        }
        
        public static string ExportComputerTabDllOptionSelMsg {
            get {
                return ResourceManager.GetString("ExportComputerTabDllOptionSelMsg", resourceCulture);
            }
        }
        
        public static string ExportComputerTabDllSaveToLabel {
            get {
                return ResourceManager.GetString("ExportComputerTabDllSaveToLabel", resourceCulture);
            }
        }
        
        public static string ExportComputerTabDllSpaceAvailMsg {
            get {
                return ResourceManager.GetString("ExportComputerTabDllSpaceAvailMsg", resourceCulture);
            }
        }
        
        public static string ExportComputerTabErrorMsgboxCommonTitle {
            get {
                return ResourceManager.GetString("ExportComputerTabErrorMsgboxCommonTitle", resourceCulture);
            }
        }
        
        public static string ExportComputerTabFolderAccessDeniedMsg {
            get {
                return ResourceManager.GetString("ExportComputerTabFolderAccessDeniedMsg", resourceCulture);
            }
        }
        
        public static string ShareComputerTabMOVNotSupportedMessage {
            get {
                return ResourceManager.GetString("ShareComputerTabMOVNotSupportedMessage", resourceCulture);
            }
        }
        
        public static string ShareTabCudaLabel {
            get {
                return ResourceManager.GetString("ShareTabCudaLabel", resourceCulture);
            }
        }
        
        public static string ShareTabNoCudaLabel {
            get {
                return ResourceManager.GetString("ShareTabNoCudaLabel", resourceCulture);
            }
        }
    }
}
