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
    public class PdfViewerSettingsLayoutSettingsMainViewLayoutSettings {
        
        private int bookmarksViewWidthField;
        
        private int searchViewWidthField;
        
        /// <remarks/>
        public int BookmarksViewWidth {
            get {
                return this.bookmarksViewWidthField;
            }
            set {
                this.bookmarksViewWidthField = value;
            }
        }
        
        /// <remarks/>
        public int SearchViewWidth {
            get {
                return this.searchViewWidthField;
            }
            set {
                this.searchViewWidthField = value;
            }
        }
    }
}
