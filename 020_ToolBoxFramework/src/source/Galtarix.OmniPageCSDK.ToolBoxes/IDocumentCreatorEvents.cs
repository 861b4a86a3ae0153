/*
 * Declares a public event raised with no arguments and typed by its nested void delegate.
 */
namespace Galtarix.OmniPageCSDK.ToolBoxes {
    
    
    public interface IDocumentCreatorEvents {
        
        event CreateDocumentHandler OnCreateDocument;
        
        public delegate void CreateDocumentHandler();
    }
}
