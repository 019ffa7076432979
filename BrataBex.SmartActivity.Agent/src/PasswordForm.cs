using System.Windows.Forms;

namespace BrataBex.SmartActivity.Agent
{
    /// <summary>
    /// Asks for the admin password before the advanced settings open.
    /// </summary>
    public partial class PasswordForm : Form
    {
        public PasswordForm()
        {
            InitializeComponent();
        }

        public string Password => this.textPassword.Text;
    }
}
