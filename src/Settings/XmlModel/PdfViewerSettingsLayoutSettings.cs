using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Aldario.PdfViewer.WpfApp.Settings.XmlModel {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class PdfViewerSettingsLayoutSettings {
        
        private PdfViewerSettingsLayoutSettingsMainViewLayoutSettings mainViewLayoutSettingsField;
        
        /// <remarks/>
        public PdfViewerSettingsLayoutSettingsMainViewLayoutSettings MainViewLayoutSettings {
            get {
                return this.mainViewLayoutSettingsField;
            }
            set {
                this.mainViewLayoutSettingsField = value;
            }
        }
    }
}
