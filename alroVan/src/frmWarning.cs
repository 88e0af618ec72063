namespace alroVan
{
    /// <summary>
    /// frmConfirm with only an OK button, for a message the user just acknowledges.
    /// </summary>
    public class frmWarning : frmConfirm
    {
        public frmWarning()
        {
            setButtons(BUTTONS.Ok);
        }
    }
}
