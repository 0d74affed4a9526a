using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SPM.DataView.Example {
    static class Program {
        [STAThread]
        static void Main() {
            Application.EnableVisualStyles();
            Form form = new Form();
            form.Text = "SPM.DataView example";
            DataViewHost view = new DataViewHost();
            view.Dock = DockStyle.Fill;
            form.ClientSize = view.Size;
            form.Controls.Add(view);

            DataViewControl panel = view.Host;
            // The panel builds its label lists and unit arrays on Loaded, so values are set after it.
            panel.Loaded += delegate {
                panel.SetResourceWidth("Width");
                panel.SetWidthUnit("[mm]");
                // Data come in µm and V; they are shown in nm and mV.
                panel.SetSignalInfo("Land", "[um]", "Texture", "[V]");
                panel.SetViewSignalUnitInfo("[nm]", "[mV]");
                panel.SetViewLabel(true);
                // Per line: width, two unused slots, then span, A and B for land and for texture.
                panel.ProfileData = new List<List<double>> {
                    new List<double> { 12.5, 0, 0, 0.5, 1.008, 0.004, 0.02, 0.015, 0.003 },
                    new List<double> { 8.25, 0, 0, 0.75, double.NaN, 0.25, 0.01, 0.012, 0.002 },
                    new List<double> { 4.0, 0, 0, 0.3, 0.6, 0.3, 0.005, 0.009, 0.004 },
                };
            };
            panel.ViewLineChangedEvent += delegate (object sender, ViewLineChangedArg e) {
                form.Text = String.Format("Shown: red {0}, green {1}, blue {2}",
                    e.viewLine.ViewRedLine, e.viewLine.ViewGreenLine, e.viewLine.ViewBlueLine);
            };

            Application.Run(form);
        }
    }
}
