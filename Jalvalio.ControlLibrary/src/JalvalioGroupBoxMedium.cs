namespace Jalvalio.ControlLibrary
{
    /// <summary>
    /// Group box of the scheme with the medium font, used as the outer box of the inverter boxes.
    /// </summary>
    public class JalvalioGroupBoxMedium : JalvalioGroupBox
    {
        public JalvalioGroupBoxMedium()
        {
            Font = JalvalioControlCommon.FontMedium;
        }
    }
}
