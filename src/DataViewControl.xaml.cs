/*
 * Shows a table of values for three profile lines (red, green, blue), each with a width and, for
 * two signals (land and texture), an A–B difference and the A and B values. Checkboxes set the
 * flags of one shared ViewLine, which hides or shows each line's labels and is passed to listeners
 * through ViewLineChangedEvent. SetViewLabel(bool) can disable all the boxes at once.
 * SetSignalInfo records each signal's measured unit and SetViewSignalUnitInfo the unit to show,
 * and GetDataMultiple turns each pair into a scale factor that is applied when ProfileData is
 * assigned. The first-Loaded setup must run before any public setter, since it creates the label
 * lists and unit arrays they use.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

namespace SPM.DataView {
    public partial class DataViewControl : UserControl {
        private static readonly string HYPHEN = "-";
        private static readonly string UNIT_UM = "[um]";
        private static readonly string UNIT_NM = "[nm]";
        private static readonly string UNIT_V = "[V]";
        private static readonly string UNIT_MV = "[mV]";
        /// <summary>
        /// Two scaled signals per line: index 0 is land and 1 is texture. This also sizes the unit
        /// arrays and the multiplier array.
        /// </summary>
        private static readonly int GRAPH_NUMBER = 2;
        private static readonly int LAND_INDEX = 0;
        private static readonly int TEXTURE_INDEX = 1;

        /// <summary>
        /// One instance, created on the first Loaded and returned by the ViewLine property and by
        /// every ViewLineChangedArg, so listeners see later flag changes through it.
        /// </summary>
        private ViewLine _viewLineFlag;
        private List<Label> _redLineLabel;
        private List<Label> _greenLineLabel;
        private List<Label> _blueLineLabel;
        private List<List<Label>> _lineLabel;

        private List<List<double>> _profileData = new List<List<double>>();

        /// <summary>
        /// _actualSignalUnit holds the unit the data arrives in and _signalUnit the unit shown;
        /// GetDataMultiple compares them per signal.
        /// </summary>
        private string[] _actualSignalUnit;
        private string[] _signalUnit;
        private bool _graphCheck;

        public delegate void ViewLineChanged(object sender, ViewLineChangedArg e);
        public event ViewLineChanged ViewLineChangedEvent;

        public DataViewControl() {
            InitializeComponent();
            // Switches the hosting window's composition target to software rendering; the as cast
            // yields null for any other target type, and then the render mode is left as it is.
            this.Loaded += delegate (object d, RoutedEventArgs e) {
                PresentationSource source = PresentationSource.FromVisual(this);
                System.Windows.Interop.HwndTarget hwndTarget = source.CompositionTarget as System.Windows.Interop.HwndTarget;
                if (hwndTarget != null) {
                    hwndTarget.RenderMode = System.Windows.Interop.RenderMode.SoftwareOnly;
                }
            };
        }

        public ViewLine ViewLine {
            get { return _viewLineFlag; }
        }

        public List<List<double>> ProfileData {
            get { return _profileData; }
            // Each inner list needs at least nine entries: [0] width (never scaled), then for
            // signal i, [i*3+4] is A, [i*3+5] is B and [i*3+3] is a fallback difference. These go
            // to labels i*3+2, i*3+3 and i*3+1. The outer list needs at least three lists.
            set {
                _profileData = value;
                double[] multViewGraphData = GetDataMultiple();
                for (int lineIndex = 0; lineIndex < _lineLabel.Count; lineIndex++) {
                    _lineLabel[lineIndex][0].Content = value[lineIndex][0].ToString("F2");
                    for (int i = 0; i < GRAPH_NUMBER; i++) {
                        if ((!Double.IsNaN(value[lineIndex][i * 3 + 4])) && (!Double.IsNaN(value[lineIndex][i * 3 + 5]))) {
                            // A and B are rounded to two places before subtracting, so the
                            // difference agrees with the shown A and B. For example, A=0.126 and
                            // B=0.124 show as 0.13 and 0.12 and give 0.01, whereas the raw
                            // difference 0.002 would show 0.00.
                            _lineLabel[lineIndex][i * 3 + 1].Content = (Math.Abs(Double.Parse((value[lineIndex][i * 3 + 4] * multViewGraphData[i]).ToString("F2")) -
                                Double.Parse((value[lineIndex][i * 3 + 5] * multViewGraphData[i]).ToString("F2")))).ToString("F2");
                        } else {
                            // If A or B is missing, the precomputed entry at i*3+3 is scaled and
                            // shown instead.
                            _lineLabel[lineIndex][i * 3 + 1].Content = (value[lineIndex][i * 3 + 3] * multViewGraphData[i]).ToString("F2");
                        }
                        // A NaN endpoint shows a hyphen instead of a number.
                        if (Double.IsNaN(value[lineIndex][i * 3 + 4])) {
                            _lineLabel[lineIndex][i * 3 + 2].Content = HYPHEN;
                        } else {
                            _lineLabel[lineIndex][i * 3 + 2].Content = (value[lineIndex][i * 3 + 4] * multViewGraphData[i]).ToString("F2");
                        }
                        if (Double.IsNaN(value[lineIndex][i * 3 + 5])) {
                            _lineLabel[lineIndex][i * 3 + 3].Content = HYPHEN;
                        } else {
                            _lineLabel[lineIndex][i * 3 + 3].Content = (value[lineIndex][i * 3 + 5] * multViewGraphData[i]).ToString("F2");
                        }
                    }
                }
            }
        }

        private void viewLineChkBox_Clicked(object sender, RoutedEventArgs e) {
            // IsChecked.Value throws InvalidOperationException if a box is ever in the null
            // (indeterminate) state, so these boxes must stay two-state.
            _viewLineFlag.ViewRedLine = viewRedLineChkBox.IsChecked.Value;
            _viewLineFlag.ViewGreenLine = viewGreenLineChkBox.IsChecked.Value;
            _viewLineFlag.ViewBlueLine = viewBlueLineChkBox.IsChecked.Value;

            SetViewLabel(_redLineLabel, _viewLineFlag.ViewRedLine);
            SetViewLabel(_greenLineLabel, _viewLineFlag.ViewGreenLine);
            SetViewLabel(_blueLineLabel, _viewLineFlag.ViewBlueLine);
            // Listeners receive the shared ViewLine itself, not a snapshot of its flags.
            if (ViewLineChangedEvent != null) {
                ViewLineChangedEvent(this, new ViewLineChangedArg(_viewLineFlag));
            }
        }

        private void SetViewLabel(List<Label> lineLabel, bool visible) {
            if (visible) {
                foreach (Label label in lineLabel) {
                    label.Visibility = Visibility.Visible;
                }
            } else {
                foreach (Label label in lineLabel) {
                    label.Visibility = Visibility.Hidden;
                }
            }
        }

        /// <summary>
        /// When ret is false, the boxes are disabled and unticked and every label is hidden, but
        /// _viewLineFlag is left unchanged, so a later call with true restores the earlier ticks
        /// and visibility.
        /// </summary>
        public void SetViewLabel(bool ret) {
            _graphCheck = ret;
            if (ret) {
                viewRedLineChkBox.IsEnabled = true;
                viewGreenLineChkBox.IsEnabled = true;
                viewBlueLineChkBox.IsEnabled = true;
                viewRedLineChkBox.IsChecked = _viewLineFlag.ViewRedLine;
                viewGreenLineChkBox.IsChecked = _viewLineFlag.ViewGreenLine;
                viewBlueLineChkBox.IsChecked = _viewLineFlag.ViewBlueLine;
                SetViewLabel(_redLineLabel, _viewLineFlag.ViewRedLine);
                SetViewLabel(_greenLineLabel, _viewLineFlag.ViewGreenLine);
                SetViewLabel(_blueLineLabel, _viewLineFlag.ViewBlueLine);
            } else {
                viewRedLineChkBox.IsEnabled = false;
                viewGreenLineChkBox.IsEnabled = false;
                viewBlueLineChkBox.IsEnabled = false;
                viewRedLineChkBox.IsChecked = false;
                viewGreenLineChkBox.IsChecked = false;
                viewBlueLineChkBox.IsChecked = false;
                SetViewLabel(_redLineLabel, ret);
                SetViewLabel(_greenLineLabel, ret);
                SetViewLabel(_blueLineLabel, ret);
            }
        }

        public void SetWidthUnit(string widthUnit) {
            widthUnitLabel.Content = widthUnit;
        }

        public void SetSignalInfo(string landName, string landUnit, string textureName, string textureUnit) {
            landSignalLabel.Content = landName;
            landSignalUnitLabel.Content = landUnit;
            textureSignalLabel.Content = textureName;
            textureSignalUnitLabel.Content = textureUnit;

            // The measured and shown units start out equal, which gives a multiplier of 1 until
            // SetViewSignalUnitInfo picks a different display unit.
            _signalUnit[LAND_INDEX] = landUnit;
            _signalUnit[TEXTURE_INDEX] = textureUnit;
            _actualSignalUnit[LAND_INDEX] = landUnit;
            _actualSignalUnit[TEXTURE_INDEX] = textureUnit;
        }

        /// <summary>
        /// Changes only the display unit and its labels; numbers already on screen keep their old
        /// scale until ProfileData is assigned again.
        /// </summary>
        public void SetViewSignalUnitInfo(string landUnit, string textureUnit) {
            landSignalUnitLabel.Content = landUnit;
            textureSignalUnitLabel.Content = textureUnit;

            _signalUnit[LAND_INDEX] = landUnit;
            _signalUnit[TEXTURE_INDEX] = textureUnit;
        }

        public void SetResourceWidth(string ResourceWidth) {
            labelWidth.Content = ResourceWidth;
        }

        /// <summary>
        /// For example, data in [um] shown in [nm] gives 1000, so 0.25 shows as 250.00. Any pair
        /// other than the three listed, including equal units or null, gives 1. The strings must
        /// match exactly, brackets included.
        /// </summary>
        private double[] GetDataMultiple() {
            double[] multiple = new double[GRAPH_NUMBER];
            for (int i = 0; i < GRAPH_NUMBER; i++) {
                multiple[i] = 1;
                if ((_actualSignalUnit[i] == UNIT_UM) && (_signalUnit[i] == UNIT_NM)) {
                    multiple[i] = 1000;
                }

                if ((_actualSignalUnit[i] == UNIT_NM) && (_signalUnit[i] == UNIT_UM)) {
                    multiple[i] = 0.001;
                }

                if ((_actualSignalUnit[i] == UNIT_V) && (_signalUnit[i] == UNIT_MV)) {
                    multiple[i] = 1000;
                }
            }

            return multiple;
        }

        /// <summary>
        /// The flags start false, so every value label stays hidden until a box is ticked. This
        /// builds the lists, flags and units on the first Loaded only; a later Loaded (the host
        /// hidden and shown, or reparented) keeps them and the ViewLine that listeners hold.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e) {
            if (_viewLineFlag != null) {
                return;
            }
            _viewLineFlag = new ViewLine();
            _actualSignalUnit = new string[GRAPH_NUMBER];
            _signalUnit = new string[GRAPH_NUMBER];

            // The order within each list matches the label indices the ProfileData setter writes:
            // 0 width, 1–3 land difference, A and B, 4–6 texture difference, A and B.
            _redLineLabel = new List<Label>();
            _redLineLabel.Add(this.widthABLabel);
            _redLineLabel.Add(this.landABLabel);
            _redLineLabel.Add(this.landALabel);
            _redLineLabel.Add(this.landBLabel);
            _redLineLabel.Add(this.textureABLabel);
            _redLineLabel.Add(this.textureALabel);
            _redLineLabel.Add(this.textureBLabel);

            _greenLineLabel = new List<Label>();
            _greenLineLabel.Add(this.widthCDLabel);
            _greenLineLabel.Add(this.landCDLabel);
            _greenLineLabel.Add(this.landCLabel);
            _greenLineLabel.Add(this.landDLabel);
            _greenLineLabel.Add(this.textureCDLabel);
            _greenLineLabel.Add(this.textureCLabel);
            _greenLineLabel.Add(this.textureDLabel);

            _blueLineLabel = new List<Label>();
            _blueLineLabel.Add(this.widthEFLabel);
            _blueLineLabel.Add(this.landEFLabel);
            _blueLineLabel.Add(this.landELabel);
            _blueLineLabel.Add(this.landFLabel);
            _blueLineLabel.Add(this.textureEFLabel);
            _blueLineLabel.Add(this.textureELabel);
            _blueLineLabel.Add(this.textureFLabel);

            // A line's position here is its outer ProfileData index: 0 red, 1 green, 2 blue.
            _lineLabel = new List<List<Label>>();
            _lineLabel.Add(_redLineLabel);
            _lineLabel.Add(_greenLineLabel);
            _lineLabel.Add(_blueLineLabel);
            SetViewLabel(_redLineLabel, _viewLineFlag.ViewRedLine);
            SetViewLabel(_greenLineLabel, _viewLineFlag.ViewGreenLine);
            SetViewLabel(_blueLineLabel, _viewLineFlag.ViewBlueLine);
        }
    }

    /// <summary>
    /// Carries the control's shared ViewLine to ViewLineChangedEvent handlers.
    /// </summary>
    public class ViewLineChangedArg : EventArgs {
        private readonly ViewLine _viewLine;

        public ViewLineChangedArg(ViewLine viewLine) {
            _viewLine = viewLine;
        }

        public ViewLine viewLine {
            get { return _viewLine; }
        }
    }

    /// <summary>
    /// Visibility flags for each line; all three default to false.
    /// </summary>
    public sealed class ViewLine {
        /// <summary>規定のコンストラクタ</summary>
        public ViewLine() { }
        // <summary>赤色画像線表示フラグ用プロパティ</summary>
        public bool ViewRedLine { get; set; }
        // <summary>緑色画像線表示フラグ用プロパティ</summary>
        public bool ViewGreenLine { get; set; }
        // <summary>青色色画像線表示フラグ用プロパティ</summary>
        public bool ViewBlueLine { get; set; }
    }
}
