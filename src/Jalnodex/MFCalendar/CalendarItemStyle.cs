/*
 * Holds the four colours used to draw a calendar item: text, border, and the top and bottom fill.
 * It reports changes through PropertyChanged. Each colour has a Color property that XML
 * serialisation skips, plus a paired string property that converts to and from HTML colour
 * notation with ColorTranslator, so the style is stored as text. Setters notify only when the new
 * value differs. Between BeginInit and EndInit notifications are held back, and EndInit raises a
 * single change named "All"; CopyTo relies on this so copying a whole style gives one notification
 * instead of four.
 */
using System.ComponentModel;
using CyviRelAPI;
using System.Drawing;
using System.Windows.Forms.Calendar;
using System.Xml.Serialization;

namespace Jalnodex.MFCalendar
{
    public class CalendarItemStyle : INotifyPropertyChanged, ISupportInitialize
    {
        #region ISupportInitialize Members
        /// <summary>
        /// While true, OnPropertyChanged raises nothing. BeginInit sets it and EndInit clears it.
        /// Calls do not nest: one EndInit ends suppression however many BeginInit calls came
        /// before.
        /// </summary>
        private bool _init = false;
        public void BeginInit()
        {
            _init = true;
        }

        public void EndInit()
        {
            _init = false;
            OnPropertyChanged("All");
        }
        #endregion

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null && !_init)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        #endregion

        #region Main Properties

        private Color _textColor = System.Drawing.Color.Black;
        private Color _borderColor = System.Drawing.Color.DarkGray;
        private Color _bgColor1 = System.Drawing.Color.White;
        private Color _bgColor2 = System.Drawing.Color.LightGray;

        [XmlIgnore]
        public Color TextColor
        {
            get { return _textColor; }
            set 
            {
                if (_textColor != value) {

                    _textColor = value; OnPropertyChanged("TextColor");
                }
            }
        }

        /// <summary>
        /// Serialised in place of TextColor. Reading gives the HTML form of the colour. Writing
        /// goes through the TextColor setter, so it notifies exactly like a direct assignment.
        /// </summary>
        public string TextColorHTML
        {
            get { return ColorTranslator.ToHtml(TextColor); }
            set { TextColor = ColorTranslator.FromHtml(value); }
        }

        [XmlIgnore]
        public Color BorderColor
        {
            get { return _borderColor; }
            set {
                if (_borderColor != value) {
                    _borderColor = value;
                    OnPropertyChanged("BorderColor");
                }
            }
        }

        public string BorderColorHTML
        {
            get { return ColorTranslator.ToHtml(BorderColor); }
            set { BorderColor = ColorTranslator.FromHtml(value); }
        }

        [XmlIgnore]
        public Color FillColorTop
        {
            get { return _bgColor1; }
            set {
                if (_bgColor1 != value) {
                    _bgColor1 = value;
                    OnPropertyChanged("FillColorTop");
                }
            }
        }

        public string FillColorTopHTML
        {
            get { return ColorTranslator.ToHtml(FillColorTop); }
            set { FillColorTop = ColorTranslator.FromHtml(value); }
        }

        [XmlIgnore]
        public Color FillColorBottom
        {
            get { return _bgColor2; }
            set
            {
                if (_bgColor2 != value)
                {
                    _bgColor2 = value;
                    OnPropertyChanged("FillColorBottom");
                }
            }
        }

        public string FillColorBottomHTML
        {
            get { return ColorTranslator.ToHtml(FillColorBottom); }
            set { FillColorBottom = ColorTranslator.FromHtml(value); }
        }

        #endregion

        #region Methods

        /// <summary>
        /// The new style starts with no PropertyChanged subscribers, so the "All" notification from
        /// CopyTo's EndInit reaches nobody.
        /// </summary>
        public CalendarItemStyle Clone()
        {
            CalendarItemStyle result = new CalendarItemStyle();
            CopyTo(result);
            return result;
        }

        /// <summary>
        /// Writes this style's colours into the target. The target's subscribers see one "All"
        /// change from EndInit rather than one change per colour.
        /// </summary>
        public void CopyTo(CalendarItemStyle style)
        {
            style.BeginInit();

            style.TextColor = _textColor;
            style.BorderColor = _borderColor;
            style.FillColorTop = _bgColor1;
            style.FillColorBottom = _bgColor2;

            style.EndInit();
        }

        #endregion
    }

}
