/*
 * Picks a date with year, month and day combo boxes plus a popup calendar, keeping the date in the
 * year, month and day fields. Changes in the year or month box rebuild the day list for that
 * month, clamp the day and raise DateChanged. A calendar click and the date setter fill the boxes
 * themselves, unhooking the year and month handlers around each Text write so those writes do not
 * re-enter them.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Globalization;

namespace LanvoTor
{
	public partial class DateTimePicker : UserControl
	{
		/// <summary>
		/// The invariant culture's calendar is Gregorian, so GetDaysInMonth counts leap years:
		/// February gives 29 in 2024 and 28 in 2023.
		/// </summary>
		private System.Globalization.Calendar Cal = CultureInfo.InvariantCulture.Calendar;
        private int year, month, day;
        private EventHandler _DateChanged;

		public DateTimePicker() {
			InitializeComponent();

			//年の選択項目の初期化
			for(int i = CalendarControl.MinYear;i <= CalendarControl.MaxYear; i++) {
				yearBox.Items.Add(i.ToString());
			}

			//月の選択項目の初期化
			for(int j = 1; j <= 12; j++) {
				monthBox.Items.Add(j.ToString("D2"));
			}

			//コンボボックスのデフォルト値を現在年月日にセット
            DateTime T = DateTime.Today;

            year = T.Year;
            // The month field is still 0 here, and year_SelectionChanged would call GetDaysInMonth
            // with month 0, which throws, so the handler is detached while Text is set.
            yearBox.SelectionChanged -= year_SelectionChanged;
			yearBox.Text = year.ToString();
            yearBox.SelectionChanged += year_SelectionChanged;

            month = T.Month;
            monthBox.SelectionChanged -= month_SelectionChanged;
			monthBox.Text = month.ToString("D2");
            monthBox.SelectionChanged += month_SelectionChanged;

            day = T.Day;
			for(int k = 1; k <= Cal.GetDaysInMonth(year, month); k++) {
				dayBox.Items.Add(k.ToString("D2"));
			}
			dayBox.Text = day.ToString("D2");
		}

		//カレンダーが選択された時の処理
        private void CalendarControl_DayClick(object sender, EventArgs e)
        {
            // The clicked date sets all three fields, then the boxes are refilled without running
            // the year or month handlers.
            DateTime d = (e as DateTimeArgs).date;
            year = d.Year;
            month = d.Month;
            day = d.Day;

			//コンボボックスに値をセット
            yearBox.SelectionChanged -= year_SelectionChanged;
			yearBox.Text = year.ToString();
            yearBox.SelectionChanged += year_SelectionChanged;

            monthBox.SelectionChanged -= month_SelectionChanged;
			monthBox.Text = month.ToString("D2");
            monthBox.SelectionChanged += month_SelectionChanged;

			//年か月が変わると選択できる日にちも変わる
			dayBox.Items.Clear();
			for(int l = 1; l <= Cal.GetDaysInMonth(year, month); l++) {
				dayBox.Items.Add(l.ToString("D2"));
			}
			dayBox.Text = day.ToString("D2");
		}




        /// <summary>
        /// Handlers are kept in _DateChanged and invoked with the combo box's sender and selection
        /// arguments, not with this control.
        /// </summary>
        public event EventHandler DateChanged
        {
            add { _DateChanged += value; }
            remove { _DateChanged -= value; }
        }

        //年が変更された時の処理
        private void year_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            year = int.Parse(yearBox.SelectedValue as string);

            //年が変わると選択できる日にちも変わる
            //閏年もあるので2月に31がある等が起こる
            dayBox.Items.Clear();
            for (int i = 1; i <= Cal.GetDaysInMonth(year, month); i++)
            {
                dayBox.Items.Add(i.ToString("D2"));
            }
            // Example: changing 29 February 2024 to year 2023 gives Math.Min(29, 28) = 28, and the
            // Text write selects "28".
            day = Math.Min(day, Cal.GetDaysInMonth(year, month));
            dayBox.Text = day.ToString("D2");
            if (_DateChanged != null)
            {
                _DateChanged(sender, e);
            }
        }

        //月が変更された時の処理
        private void month_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            month = int.Parse(monthBox.SelectedValue as string);
            //月が変わると選択できる日にちも変わる
            //閏年もあるので2月に31がある等が起こる
            dayBox.Items.Clear();
            for (int i = 1; i <= Cal.GetDaysInMonth(year, month); i++)
            {
                dayBox.Items.Add(i.ToString("D2"));
            }
            // Example: 31 January switched to month 02 in 2023 gives Math.Min(31, 28) = 28.
            day = Math.Min(day, Cal.GetDaysInMonth(year, month));
            dayBox.Text = day.ToString("D2");
            if (_DateChanged != null)
            {
                _DateChanged(sender, e);
            }
        }

        //日が変更された時の処理
        private void date_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            //上記のように年が変わったときは
            //dayBoxにnullの値が入るので一時的にnullを回避
            if (dayBox.SelectedValue != null)
            {
                // Items are the two-digit strings added by the other methods, so "07" parses to 7.
                day = int.Parse(dayBox.SelectedValue as string);
            }

            if (_DateChanged != null)
            {
                _DateChanged(sender, e);
            }
        }

		//DateTimePickerの値はこのプロパティが保持しています
		public DateTime date {
			get {
                // The handlers keep day within the month's length, so these fields form a valid
                // date for the constructor.
                return new DateTime(year, month, day);
			}
			set {
                year = value.Year;
                month = value.Month;
                day = value.Day;
                yearBox.SelectionChanged -= year_SelectionChanged;
                yearBox.Text = year.ToString();
                yearBox.SelectionChanged += year_SelectionChanged;
                monthBox.SelectionChanged -= month_SelectionChanged;
                monthBox.Text = month.ToString("D2");
                monthBox.SelectionChanged += month_SelectionChanged;
                dayBox.Items.Clear();
                for (int i = 1; i <= Cal.GetDaysInMonth(year, month); i++) {
                    dayBox.Items.Add(i.ToString("D2"));
                }
                dayBox.Text = day.ToString("D2");
			}
		}

		//ポップアップ表示時に年月をDateTimePickerに合わせる
		private void popup1_Opened(object sender, EventArgs e) {
			// The toggle stays disabled while the popup is open, and the calendar is given the
			// picker's current year and month.
			tglbtn1.IsEnabled = false;
			CalendarControl1.year = year;
			CalendarControl1.month = month;
		}

		//ポップアップが閉じられた時にトグルボタンを使用可能にする
		private void popup1_Closed(object sender, EventArgs e) {
			tglbtn1.IsEnabled = true;
		}
		
	}
}
