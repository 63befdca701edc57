/*
 * Shows a one-month calendar with year and month combo boxes, previous and next buttons, and a
 * grid of day radio buttons. The shown year and month and the clicked date live in _year, _month
 * and _ClickedDate. Every path that changes them (the constructor, combo selection, prev/next and
 * the date setter) ends by calling setCalenderItems, which rebuilds the weekday header and the day
 * buttons from those fields. Clicking a day stores the date and raises DayClick with a
 * DateTimeArgs that carries it. Where the code sets a combo box itself, it often detaches the
 * selection handler first so the grid is not rebuilt twice.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Effects;
using System.Media;

namespace LanvoTor
{
    /// <summary>
    /// 日付選択イベントの引数
    /// </summary>
    public class DateTimeArgs : EventArgs
    {
        private DateTime _date;
        /// <summary>
        /// Wraps the selected date for DayClick subscribers; date is read-only after construction.
        /// </summary>
        public DateTimeArgs(EventArgs ea, DateTime date)
        {
            _date = date;
        }

        public DateTime date
        {
            get { return _date; }
        }
    }


    public partial class CalendarControl : UserControl
    {

        #region private変数
        /// <summary>
        /// 言語
        /// </summary>
        private string lang;

        /// <summary>
        /// 日付を入れる場所
        /// </summary>
        private List<object> content = new List<object>();

        /// <summary>
        /// カレンダー
        /// </summary>
        private System.Globalization.Calendar Cal = System.Globalization.CultureInfo.InvariantCulture.Calendar;

        /// <summary>
        /// 曜日
        /// </summary>
        private string[] DayNames;

        /// <summary>
        /// 年
        /// </summary>
        private int _year;
        /// <summary>
        /// 月
        /// </summary>
        private int _month;

        /// <summary>
        /// 最小年(初期値：1873）
        /// </summary>
        public static int MinYear = 1873;
        /// <summary>
        /// 最大年(初期値：2099）
        /// </summary>
        public static int MaxYear = 2099;


        /// <summary>
        /// 日付
        /// </summary>
        private DateTime _ClickedDate;

        #endregion

        /// <summary>
        /// InPlaceCalendar
        /// </summary>
        public CalendarControl()
        {
            InitializeComponent();
            // The culture name comes from a resource, so the abbreviated weekday names follow the
            // UI language; the array starts with Sunday, which matches the DayOfWeek padding in
            // setCalenderItems.
            lang = (string)this.Resources["LangCalendarLocale"];
            DayNames = new System.Globalization.CultureInfo(lang).DateTimeFormat.AbbreviatedDayNames;
            // The year list is filled once from the static bounds, so changing MinYear or MaxYear
            // later does not alter the items of an existing control.
            for (int y = MinYear; y <= MaxYear; y++)
                yearBox.Items.Add(y.ToString());
            for (int m = 1; m <= 12; m++)
                monthBox.Items.Add(m.ToString());

            DateTime d = DateTime.Today;
            _ClickedDate = d;
            //年
            _year = d.Year;
            // The handler is detached while Text is set, so selecting the item does not rebuild
            // the grid; the one setCalenderItems call below draws it after both fields are set.
            yearBox.SelectionChanged -= year_SelectionChanged;
            yearBox.Text = _year.ToString();
            yearBox.SelectionChanged += year_SelectionChanged;
            //月
            _month = d.Month;
            monthBox.SelectionChanged -= month_SelectionChanged;
            monthBox.Text = _month.ToString();
            monthBox.SelectionChanged += month_SelectionChanged;
            //カレンダー
            setCalenderItems();
        }
        #region メソッド

        /// <summary>
        /// カレンダーの表示
        /// </summary>
        private void setCalenderItems()
        {
            DaysInMonthGrid.Children.Clear();

            //曜日
            foreach (string str in DayNames)
            {
                Label i = new Label();
                i.Style = (Style)this.Resources["DaysInMonthLabel"];
                i.Content = str;
                DaysInMonthGrid.Children.Add(i);
            }

            //日付
            uniformGrid1.Children.Clear();
            // DayOfWeek counts Sunday as 0, so a month that starts on a Wednesday gets three empty
            // placeholders before day 1, which puts day 1 in the fourth column.
            DayOfWeek dw = (new DateTime(_year, _month, 1)).DayOfWeek;
            for (int i = 0; i < (int)dw; i++)
                uniformGrid1.Children.Add(new UIElement());

            // The invariant culture's calendar is Gregorian, so February 2024 yields 29 buttons
            // and February 2023 yields 28.
            int days = Cal.GetDaysInMonth(_year, _month);

            for (int day = 1; day <= days; day++)
            {
                // IsChecked compares the whole DateTime, so only a _ClickedDate at midnight marks
                // a button. It is set before the Checked handler is attached, so building the grid
                // raises no DayClick.
                RadioButton rb = new RadioButton()
                {
                    Style = (Style)this.Resources["BorderlessRadioButton"],
                    IsChecked = (_ClickedDate == (new DateTime(_year, _month, day))),
                    Content = day.ToString(),
                    Focusable = false
                };

                rb.Checked += new RoutedEventHandler(day_Click);
                uniformGrid1.Children.Add(rb);
            }
        }

        /// <summary>
        /// 年を変更したとき
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void year_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Both the combo box and the year setter end up here: the setter only changes Text,
            // and the resulting selection change updates _year and redraws the grid.
            _year = int.Parse(yearBox.SelectedValue as string);
            setCalenderItems();
        }
        /// <summary>
        /// 年
        /// </summary>
        public int year
        {
            set
            {
                // Values outside MinYear..MaxYear are clamped, so 1800 becomes 1873 and 2150
                // becomes 2099.
                yearBox.Text = Math.Min(Math.Max(value, MinYear), MaxYear).ToString();
            }
            get
            {
                return _year;
            }
        }
        /// <summary>
        /// 月を変更したとき
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void month_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            _month = int.Parse(monthBox.SelectedValue as string);
            setCalenderItems();
        }
        /// <summary>
        /// 月
        /// </summary>
        public int month
        {
            set
            {
                // Clamped to 1..12, so 0 selects January and 13 selects December.
                this.monthBox.Text = Math.Min(Math.Max(value, 1), 12).ToString();
            }
            get
            {
                return _month;
            }
        }
        /// <summary>
        /// 前へ戻る
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void prev_Click(object sender, RoutedEventArgs e)
        {
            // Going back from January needs a year change. At MinYear the click is ignored;
            // otherwise January 2000 becomes December 1999. Both combo boxes are updated with
            // their handlers detached, so setCalenderItems runs only once, at the end.
            if (_month == 1)
            {
                //１月から前の月へ

                //年度
                if (year > MinYear)
                {
                    _year--;
                    yearBox.SelectionChanged -= year_SelectionChanged;
                    yearBox.SelectedItem = _year.ToString();
                    yearBox.SelectionChanged += year_SelectionChanged;

                    _month = 12;
                }
                else return;
            }
            else
            {
                _month--;
            }
            //月
            monthBox.SelectionChanged -= month_SelectionChanged;
            monthBox.SelectedValue = _month.ToString();
            monthBox.SelectionChanged += month_SelectionChanged;
            //カレンダー
            setCalenderItems();
        }
        /// <summary>
        /// 次へ進む
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void next_Click(object sender, RoutedEventArgs e)
        {
            // Mirrors prev_Click: December 2099 at the default MaxYear stops here, while December
            // 2020 becomes January 2021.
            if (_month == 12)
            {
                //12月から、次の月へ

                //年度
                if (_year < MaxYear)
                {
                    _year++;
                    yearBox.SelectionChanged -= year_SelectionChanged;
                    yearBox.SelectedItem = _year.ToString();
                    yearBox.SelectionChanged += year_SelectionChanged;
                    _month = 1;
                }
                else return;
            }
            else
            {
                _month++;
            }

            //月
            monthBox.SelectionChanged -= month_SelectionChanged;
            monthBox.SelectedValue = _month.ToString();
            monthBox.SelectionChanged += month_SelectionChanged;
            //カレンダー
            setCalenderItems();
        }

        /// <summary>
        /// 日付を選択した時
        /// </summary>
        public event EventHandler DayClick;

        /// <summary>
        /// 日付をクリックしたとき
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void day_Click(object sender, RoutedEventArgs e)
        {
            // The button's Content is the day number as a string, so it is parsed back and
            // combined with the shown year and month. Checked fires only when a button becomes
            // checked, so clicking the day that is already checked raises nothing.
            int day = int.Parse(((e.Source as RadioButton).Content) as string);
            _ClickedDate = new DateTime(_year, _month, day);

            if (DayClick != null)
            {
                DayClick(sender, new DateTimeArgs(e, _ClickedDate));
            }

        }

        /// <summary>
        /// 日付
        /// </summary>
        public DateTime date
        {
            get
            {
                return _ClickedDate;
            }
            set
            {
                // Text is set without detaching the selection handlers, so they may also parse the
                // boxes and redraw; the final call draws the grid from the fields set here.
                DateTime d = value;
                _ClickedDate = d;
                //年
                _year = d.Year;
                yearBox.Text = _year.ToString();
                //月
                _month = d.Month;
                monthBox.Text = _month.ToString();
                //カレンダー
                setCalenderItems();
            }
        }

        #endregion
    }
}
