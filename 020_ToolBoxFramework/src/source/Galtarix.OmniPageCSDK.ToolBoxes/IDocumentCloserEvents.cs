namespace Galtarix.OmniPageCSDK.ToolBoxes {
    
    
    public interface IDocumentCloserEvents {
        
        /// <summary>
        /// Invoked when a request was sent to close the document.
        /// </summary>
        event CloseDocumentHandler OnCloseDocument;
        
        /// <summary>
        /// Parameterless, so handlers learn nothing about which document to close.
        /// </summary>
        public delegate void CloseDocumentHandler();
    }
}
