// Stand-in for the Telerik gauge controls (assembly Telerik.Windows.Controls.Gauge), which can't be
// had here: only what Welcome.xaml uses for the game clock, built on Silverlight's own controls.
using System.Collections.ObjectModel;
using System.Globalization;
using System.Windows.Controls;

namespace Telerik.Windows.Controls
{
    /// <summary>
    /// Stands in for the Telerik RadGauge: holds its one child and shows it.
    /// </summary>
    public class RadGauge : ContentControl
    {
    }
}

namespace Telerik.Windows.Controls.Gauges
{
    /// <summary>
    /// Stands in for the Telerik LinearGauge: holds its one child and shows it.
    /// </summary>
    public class LinearGauge : ContentControl
    {
    }

    /// <summary>
    /// Stands in for the Telerik LinearScale: holds its one child and shows it. Min and Max are
    /// kept but not drawn.
    /// </summary>
    public class LinearScale : ContentControl
    {
        public double Min { get; set; }

        public double Max { get; set; }
    }

    /// <summary>
    /// Stands in for the Telerik IndicatorList: a one-cell Grid, so its indicators lie over each
    /// other.
    /// </summary>
    public class IndicatorList : Grid
    {
    }

    /// <summary>
    /// Stands in for the Telerik NumericIndicator: shows Value as text with two decimals, as the
    /// clock reads m.ss.
    /// </summary>
    public class NumericIndicator : ContentControl
    {
        private readonly TextBlock _text = new TextBlock();
        private readonly Collection<FontNumberPosition> _positions = new Collection<FontNumberPosition>();
        private double _value;

        public NumericIndicator()
        {
            this.FontSize = 32;
            this.Content = this._text;
            this.Value = 0;
        }

        public double Value
        {
            get
            {
                return this._value;
            }
            set
            {
                this._value = value;
                this._text.Text = value.ToString("0.00", CultureInfo.InvariantCulture);
            }
        }

        public Collection<FontNumberPosition> Positions
        {
            get
            {
                return this._positions;
            }
        }
    }

    /// <summary>
    /// Stands in for the Telerik FontNumberPosition: one digit place of a NumericIndicator.
    /// </summary>
    public class FontNumberPosition
    {
    }
}
