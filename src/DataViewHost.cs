/*
 * Windows Forms wrapper that exposes the WPF DataViewControl held in its ElementHost, so forms
 * code can call it directly.
 */
using System.Windows.Forms;

namespace SPM.DataView {
    public partial class DataViewHost : UserControl {
        public DataViewHost() {
            InitializeComponent();
        }

        public DataViewControl Host {
            get { return _dataViewControl; }
        }
    }
}
