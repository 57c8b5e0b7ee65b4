namespace SimpleDisableKey
{
    /// <summary>
    /// The base form of this version's dialogs.
    /// </summary>
    public class CustomForm : AreaSelection.Forms.FormBase
    {
    }

    /// <summary>
    /// The screen that starts the selection of a screen area.
    /// </summary>
    public class frmPreSelectArea : AreaSelection.Forms.PreSelectAreaForm
    {
    }
}
