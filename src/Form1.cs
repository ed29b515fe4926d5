// The main window that Module1.main runs until it is closed.
using System.Windows.Forms;

namespace formTest
{
    public class Form1 : Form
    {
        public Form1()
        {
            Text = "Form1";
        }
    }
}
