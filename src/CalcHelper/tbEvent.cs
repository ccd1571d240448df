/*
 * Names three selection-clearing requests: all selections, operation waits, or box selections.
 */
using System.Windows.Forms;

namespace CalcHelper
{
    public enum tbEvent {clearAllSel, clearOpWaitSel, clearBoxSel};
}
