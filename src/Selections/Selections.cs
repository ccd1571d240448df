/*
 * Declares enums for control-box selection actions, a lock set to none or one of four arithmetic
 * operations, and box selection groups.
 */
namespace Selections
{
    public enum cbcSelection  {selCtrlBoxSet, selNonCtrlBox, unSelCtrlBox};
    public enum boxSelOpLock  {none, div, mult, sub, add};
    public enum boxSelTypes   {allSel, leftToolBeltOpWaits, leftSel, leftSelDict, rightCtrlSel, rightCalcSel};
}
