/*
 * Provides the designer dialog that edits an InteractivityOperationsCollection by overriding the
 * hooks of the shared CollectionForm. CreateCollection supplies an empty container. GetImageIndex
 * and GetObjectName give each operation type its icon and label. OnAddButtonClicked turns the
 * choice made in AddInteractivityOperationForm into a new operation instance.
 */
using System.Windows.Forms;
using System.ComponentModel;

using Xceed.Chart.Utilities;
using Xceed.Chart.Standard;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Core
{
    [ToolboxItem(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class InteractivityOperationsCollectionForm : CollectionForm
    {
        /// <summary>
        /// bTopLevel goes straight to the base form; the constructor also sets the base tooltip
        /// fields for the add and delete buttons.
        /// </summary>
        public InteractivityOperationsCollectionForm(bool bTopLevel)
            : base("Interactivity Collection Editor", bTopLevel)
        {
            m_sAddButtonTooltip = "Add Interactivity Operation";
            m_sDeleteButtonTooltip = "Delete Interactivity Operation";
        }

        protected override object CreateCollection()
        {
            return new InteractivityOperationsCollection();
        }

        /// <summary>
        /// Gives each operation type a fixed image index by independent type tests, so the order
        /// only matters if one of these types derives from another; any other object gets -1.
        /// </summary>
        protected override int GetImageIndex(object obj, int index)
        {
            if (obj is TrackballDragOperation)
                return 10;
            if (obj is ZoomDragOperation)
                return 11;
            if (obj is OffsetDragOperation)
                return 8;
            
            if (obj is TooltipInteractivityOperation)
                return 9;
            if (obj is CursorChangeInteractivityOperation)
                return 7;

            if (obj is DataCursorTool)
                return 13;
            if (obj is DataZoomTool)
                return 12;
            if (obj is DataPanTool)
                return 14;

            return -1;
        }

        /// <summary>
        /// Gives each type a display label; an unrecognised object gets an empty string rather than
        /// null.
        /// </summary>
        protected override string GetObjectName(object obj, int index)
        {
            if (obj is TrackballDragOperation)
                return "Trackball";
            if (obj is ZoomDragOperation)
                return "Zoom";
            if (obj is OffsetDragOperation)
                return "Offset (Panning)";
            if (obj is TooltipInteractivityOperation)
                return "Tooltips";
            if (obj is CursorChangeInteractivityOperation)
                return "Cursor Change";

            if (obj is DataZoomTool)
                return "Data Zoom";
            if (obj is DataCursorTool)
                return "Data Cursor";
            if (obj is DataPanTool)
                return "Data Pan";

            return "";                    
        }

        protected override object OnAddButtonClicked()
        {
            AddInteractivityOperationForm form = new AddInteractivityOperationForm();
            // Any dialog result other than Cancel counts as a confirmed choice.
            if (form.ShowDialog() != DialogResult.Cancel)
            {
                // m_nSelOp picks the type: 0-4 are the drag, tooltip and cursor-change operations,
                // and 5-7 are the data tools. -1, any value outside 0-7, or a cancelled dialog all
                // give null.
                switch (form.m_nSelOp)
                {
                    case 0: return new TrackballDragOperation();
                    case 1: return new ZoomDragOperation();
                    case 2: return new OffsetDragOperation();
                    case 3: return new TooltipInteractivityOperation();
                    case 4: return new CursorChangeInteractivityOperation();

                    case 5: return new DataZoomTool();
                    case 6: return new DataCursorTool();
                    case 7: return new DataPanTool();

                    case -1:
                        return null;
                }
            }
            return null;
        }

    }

}
