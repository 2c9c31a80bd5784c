/*
 * A Form subclass that adds nothing to Form.
 */
using System.Windows.Forms;

namespace Snmpenabler
{
    class custommessagebox : Form
    {
    }
}
