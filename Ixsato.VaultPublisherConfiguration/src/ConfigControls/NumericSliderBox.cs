/*
 * Combines a label, a text box, a units label and a track bar that works in doubles, keeping the
 * typed text and the slider position in step. Typed text is parsed, clamped to the range and
 * pushed into the slider through Value. Moving the slider writes its value back as text, which
 * runs through the same parsing path. The minimum and maximum labels show their values followed by
 * the current Units text.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

namespace Ixsato.VaultPublisherConfiguration.ConfigControls
{
    public partial class NumericSliderBox : UserControl
    {
        private readonly EventHandler onValueChanged;
        public NumericSliderBox()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Subscribers are attached directly to the text box's TextChanged, so they fire on every
        /// text change, including input that is then reverted or clamped.
        /// </summary>
        public event EventHandler ValueChanged
        {
            add
            {
                tbValue.TextChanged += value;
            }
            remove
            {
                tbValue.TextChanged -= value;
            }
        }

        protected virtual void OnValueChanged(EventArgs e)
        {
            onValueChanged?.Invoke(this, e);
        }

        private string text = "Empy text";

        [Browsable(true)]
        public string Description { 
            get => text; 
            set { text = value; lblLabel.Text = value; } 
        }

        [Browsable(true)]
        public double Minimum { get => doubleTrackBar1.MinimumDouble;
            set { doubleTrackBar1.MinimumDouble = value; lblMinValue.Text = $"{value}{Units}"; }
        }

        [Browsable(true)]
        public double Maximum { 
            get => doubleTrackBar1.MaximumDouble; 
            set { doubleTrackBar1.MaximumDouble = value; lblMaxValue.Text = $"{value}{Units}"; }
        }

        [Browsable(true)]
        public double Value { 
            get => doubleTrackBar1.ValueDouble; 
            // Writing the text raises TextChanged, which parses the new text and assigns Value
            // again.
            set { doubleTrackBar1.ValueDouble = value; tbValue.Text = value.ToString(); } 
        }

        [Browsable(true)]
        public string Units { 
            get => lblUnits.Text; 
            // Re-assigning both bounds refreshes their labels with the new units; for example,
            // Minimum 0 with Units mm shows 0mm.
            set { lblUnits.Text = value; Minimum = this.Minimum; Maximum = this.Maximum;  } 
        }

        public double SmallChange { 
            get => doubleTrackBar1.SmallChangeDouble; 
            set { doubleTrackBar1.SmallChangeDouble = value; } 
        }

        public double LargeChange { 
            get => doubleTrackBar1.LargeChangeDouble; 
            set { doubleTrackBar1.LargeChangeDouble = value; } 
        }

        private void trackBar1_Scroll(object sender, EventArgs e)
        {
            tbValue.Text = doubleTrackBar1.ValueDouble.ToString();
        }

        private void tbValue_TextChanged(object sender, EventArgs e)
        {
            // The current culture is tried first, then the invariant culture. Under a culture with
            // a comma decimal separator, 1.5 fails the first parse and is read as 1.5 by the
            // second.
            if (double.TryParse(tbValue.Text, NumberStyles.Float, CultureInfo.CurrentCulture, out double d) == false
                && double.TryParse(tbValue.Text, NumberStyles.Any, CultureInfo.InvariantCulture, out d) == false)
            {
                // Unparsable text, including an empty box, is replaced at once by the text of the
                // current Value.
                tbValue.Text = Value.ToString();
                return;
            }

            // Out-of-range input is clamped and written back, which raises TextChanged again with
            // the clamped text. Input below the minimum may be the first digits of a valid value,
            // so it is clamped only when the user leaves the box; until then Value stays as it was.
            if (d > Maximum)
            {
                d = Maximum;
                tbValue.Text = d.ToString();
            }
            if (d < Minimum)
            {
                if (!leaving)
                {
                    return;
                }
                d = Minimum;
                tbValue.Text = d.ToString();
            }

            Value = d;
        }

        private bool leaving;

        private void tbValue_Leave(object sender, EventArgs e)
        {
            leaving = true;
            // Re-running the handler with leaving set clamps a value below Minimum. With Minimum
            // 1, typing 0.5 keeps the old Value while editing and becomes 1 when focus leaves.
            tbValue_TextChanged(sender, e);
            leaving = false;
        }
    }
    /// <summary>
    /// Exposes the integer TrackBar range, value and step sizes as doubles in units of precision,
    /// 0.001. The integer range therefore limits the double values to about plus or minus 2.1
    /// million.
    /// </summary>
    class DoubleTrackBar : TrackBar
    {
        public double ValueDouble
        {
            get => FromIntValue(Value);
            set { Value = ToIntValue(value); }
        }

        public double MinimumDouble
        {
            get => FromIntValue(Minimum);
            set { Minimum = ToIntValue(value); }
        }

        public double MaximumDouble
        {
            get => FromIntValue(Maximum);
            set { Maximum = ToIntValue(value); }
        }

        public double SmallChangeDouble
        {
            get => FromIntValue(SmallChange);
            set { SmallChange = ToIntValue(value); }
        }

        public double LargeChangeDouble
        {
            get => FromIntValue(LargeChange);
            set { LargeChange = ToIntValue(value); }
        }

        /// <summary>
        /// The cast truncates toward zero, so steps finer than precision are dropped: 0.0057
        /// becomes 5 and reads back as 0.005.
        /// </summary>
        private int ToIntValue(double value) { return (int)(value / precision); }
        private double FromIntValue(double value) { return value * precision; }

        private double precision = 0.001;
    }
}
