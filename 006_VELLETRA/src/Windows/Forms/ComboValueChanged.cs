namespace VELLETRA.Windows.Forms
{
    /// <summary>
    /// Accepts the combo's row and a value. changingRow = combos row. newValue=what is going to be added to the combo.
    /// </summary>
    /// <param name="changingRow"></param>
    /// <param name="newValue"></param>
    public delegate void ComboValueChanged(int changingRow, object newValue);
}
