/*
 * Attaches and detaches the Word application event handlers implemented in the other half of the
 * partial class, and disables the ribbon when no document is open.
 */
using Microsoft.VisualStudio.Tools.Applications.Runtime;
using System.Windows.Forms;
using Office = Microsoft.Office.Core;
using Word = Microsoft.Office.Interop.Word;

namespace SyncedRecording
{
    public sealed partial class SynxClass
    {
        /// <summary>
        /// With zero documents left there is nothing to record or play, so the controls are
        /// disabled.
        /// </summary>
        private void Application_DocumentChange()
        {
			if(TryGetRibbonHandle() == false)
				return;

			if (Application.Documents.Count == 0)
				_synxRibbon.DisableControls();
        }

        /// <summary>
        /// Must mirror UnsubscribeToDocumentEvents handler for handler.
        /// </summary>
        private void SubscribeToDocumentEvents()
        {
			Application.DocumentChange += Application_DocumentChange;
			Application.DocumentOpen += Application_DocumentOpen;
			Application.DocumentBeforeSave += Application_DocumentSave;
			Application.DocumentBeforeClose += Application_DocumentClose;
			Application.WindowSelectionChange += Application_DocumentSelectionChanged;
        }

        private void UnsubscribeToDocumentEvents()
        {
			Application.DocumentChange -= Application_DocumentChange;
			Application.DocumentOpen -= Application_DocumentOpen;
			Application.DocumentBeforeSave -= Application_DocumentSave;
			Application.DocumentBeforeClose -= Application_DocumentClose;
			Application.WindowSelectionChange -= Application_DocumentSelectionChanged;
        }
    }
}
