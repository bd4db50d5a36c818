// Stand-in for Nevron's NCheckBox (Nevron.UI.WinForm.Controls), a third-party WinForms control
// that cannot be had here. It is a plain WinForms CheckBox, which is all the library uses of it.
namespace Nevron.UI.WinForm.Controls
{
    public class NCheckBox : System.Windows.Forms.CheckBox
    {
    }
}
