/*
 * Gives typed access to the add-in's ribbon inside the Office tools ribbon collection.
 */
namespace SyncedRecording
{
    using Microsoft.Office.Tools.Ribbon;
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "9.0.0.0")]
    internal sealed class ThisRibbonCollection : RibbonReadOnlyCollection
    {
        internal SynxRibbon Synx
        {
            get
            {
                // GetRibbon looks up the SynxRibbon instance held in the collection.
                return this.GetRibbon<SynxRibbon>();
            }
        }
    }
}
