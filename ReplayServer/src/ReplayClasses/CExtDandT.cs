using System;
using System.Globalization;

namespace ReplayClasses
{
	/// <summary>
	/// Summary description for CExtDandT.
	/// </summary>
	public class CExtDandT
	{
		/// <summary>
		/// The raw form is 16 digits, YYYYMMDDhhmmsscc, where cc is hundredths of a second; for
		/// example "2015031409265310" is 14 Mar 2015 09:26:53.10.
		/// </summary>
		private string m_sExtDandT;

		private string m_sYear;
		private string m_sMonth;
		private string m_sDay;
		private string m_sHours;
		private string m_sMinutes;
		private string m_sSeconds;
		private string m_sHundredths;

        private CultureInfo m_CultureInfo = null;

		public const int EXTDANDT_LEN = 16;

        /// <summary>
        /// The day-first display format never shows hundredths; the high-precision format appends a
        /// single tenths digit.
        /// </summary>
        private const string DT_FMT = "{0:00} {1} {2:0000} {3:00}:{4:00}:{5:00}";
        private const string HIGHPRECISION_DT_FMT = "{0:00} {1} {2:0000} {3:00}:{4:00}:{5:00}.{6:0}";
 
        /// <summary>
		/// holds the RAW extended date and time string 
		/// </summary>
		public string RawExtDAndTString
		{
			get
			{
				return m_sExtDandT;
			}
		}

		public string Year
		{
			get
			{
				return m_sYear;
			}
			set
			{
				m_sYear = value;
			}
		}

		public string Month
		{
			get
			{
				return m_sMonth;
			}
			set
			{
				m_sMonth = value;
			}
		}

		public string Day
		{
			get
			{
				return m_sDay;
			}
			set
			{
				m_sDay = value;
			}
		}

		public string Hours
		{
			get
			{
				return m_sHours;
			}
			set
			{
				m_sHours = value;
			}
		}
		
		public string Minutes
		{
			get
			{
				return m_sMinutes;
			}
			set
			{
				m_sMinutes = value;
			}
		}
     
		
		public string Seconds
		{
			get
			{
				return m_sSeconds;
			}
			set
			{
				m_sSeconds = value;
			}
		}
    
		
		public string Hundredths
		{
			get
			{
				return m_sHundredths;
			}
			set
			{
				m_sHundredths = value;
			}
		}

		/// <summary>
		/// CExtDandT constructor 
		/// </summary>
		public CExtDandT(string sExtDandT)
		{
            // Any NUL characters are stripped before the string is split, so a 17-byte
            // null-terminated buffer still parses as a 16-character value.
            SetString(sExtDandT);
		}
		
		public CExtDandT(DateTime dateTime)
		{
            // The fields are filled from the DateTime first and then joined, so the raw string is
            // only as valid as the fields that were just set.
            ReinitialiseExtDandT(dateTime);
            ReconstructRawString();
		}


		public void Copy(CExtDandT srcExtDAndT)
		{
            SetString(srcExtDAndT.RawExtDAndTString);
		}
		
		public void SetString(string sExtDandT)
		{
			m_sExtDandT = sExtDandT;
			// A string with trailing NULs, for example a fixed-size buffer read from a record,
			// becomes 16 characters here. Any other length leaves every field unchanged.
			m_sExtDandT = m_sExtDandT.Replace("\0", "");
			SplitString();
		}
		
		/// <summary>
		/// Splits the String
		/// </summary>
		private void SplitString()
		{
			// Only an exact 16-character string is split. A string of any other length leaves the
			// fields at their previous values, or null on a new object.
			if(m_sExtDandT.Length == EXTDANDT_LEN)
			{
				m_sYear			= m_sExtDandT.Substring(0, 4);
				m_sMonth		= m_sExtDandT.Substring(4, 2);
				m_sDay			= m_sExtDandT.Substring(6, 2);
				m_sHours		= m_sExtDandT.Substring(8, 2);
				m_sMinutes		= m_sExtDandT.Substring(10, 2);
				m_sSeconds		= m_sExtDandT.Substring(12, 2);
				m_sHundredths	= m_sExtDandT.Substring(14, 2);
			}
		}
		
		public void ReconstructRawString()
		{
			// The raw string is rebuilt only when every field has its exact width, for example a
			// 4-digit year and 2-digit month. Otherwise the old raw string is kept without any
			// error. Fields that are still null throw here.
			if(m_sYear.Length == 4         && m_sMonth.Length == 2 &&
				m_sDay.Length == 2          && m_sHours.Length == 2 &&
				m_sMinutes.Length == 2 && m_sSeconds.Length == 2 &&
				m_sHundredths.Length == 2)
			{
				m_sExtDandT = m_sYear + m_sMonth + m_sDay + 
					m_sHours + m_sMinutes + m_sSeconds + m_sHundredths;
			}
		}
		
		public bool IsExtDandTSet()
		{
			bool bResult = true;

			// Empty fields fail the check. Null fields pass this test, and non-numeric fields
			// throw in Convert.ToInt32 below.
			if(m_sYear == "" || m_sMonth == "" || m_sDay == "" || m_sHours == "" || m_sMinutes == "" || m_sSeconds == "" || m_sHundredths == "")
			{
				bResult = false;
			}

            // check year, month, day, hours, minutes, secs and hundreths within range
            // year range is 1970 - 9999, month range is 1 - 12, day range is 1 - days in month.

            else if (Convert.ToInt32(m_sYear) > 9999 || Convert.ToInt32(m_sYear) < 1970 ||
                     Convert.ToInt32(m_sMonth) > 12 || Convert.ToInt32(m_sMonth) < 1 ||
                     Convert.ToInt32(m_sDay) > GetDaysInMonth() || Convert.ToInt32(m_sDay) < 1 ||
                     Convert.ToInt32(m_sHours) > 23 || Convert.ToInt32(m_sHours) < 0 ||
                     Convert.ToInt32(m_sMinutes) > 59 || Convert.ToInt32(m_sMinutes) < 0 ||
                     Convert.ToInt32(m_sSeconds) > 59 || Convert.ToInt32(m_sSeconds) < 0 ||
                     Convert.ToInt32(m_sHundredths) > 99 || Convert.ToInt32(m_sHundredths) < 0) 
            {
                bResult = false;
            }

			return bResult;
		}

		/// <summary>
		/// Month lengths are worked out from the string fields, so m_sMonth and m_sYear must
		/// already be numeric.
		/// </summary>
		private int GetDaysInMonth()
		{
			int iDays = 0;

			int iMonth=Convert.ToInt32(m_sMonth);
			
			switch (iMonth)
			{
				case 1:  case 3: case 5: case 7:
				case 8: case 10: case 12:
			// January, March, May, July, August, October, December have 31 days
					iDays = 31;
					break;
				default:
			// February has 28 or 29 days
					if(iMonth == 2)
					{
				// check for leap year
						if(DateTime.IsLeapYear(Convert.ToInt32(m_sYear))) 
						{
							iDays=29; 
						}
						else
						{
							iDays=28;
						}
					}
			// April, June, September and November have 30 days.
					else
					{
						iDays=30;
					}
					break;
			}
			return iDays;
			}

		   /// <summary>
		   /// Gets the formatted string based on the bAudioFinder
		   /// </summary>
		   /// <param name="bAudioFinder">AudioFinder format</param>
		  public string GetFormattedString(bool bAudioFinder)
		  {
            string sExtDandT = "";

            // The AudioFinder form is ISO-like with three fractional digits. A "0" is appended to
            // the hundredths, so 09:26:53.10 becomes "09:26:53.100".
            if (bAudioFinder)
            {
                sExtDandT = m_sYear + "-" + m_sMonth + "-" + m_sDay + " " +
                            m_sHours + ":" + m_sMinutes + ":" + m_sSeconds + "." +
                            m_sHundredths + "0";
            }
            else
            {
                // The DateTime is built only to get the month abbreviation, so the day must be
                // valid for that month or the constructor throws.
                DateTime dt = new DateTime(Convert.ToInt32(m_sYear), Convert.ToInt32(m_sMonth), Convert.ToInt32(m_sDay));

                string sMonthStr;

                // Did somebody ask us to use another format of Date and Time?
                if (m_CultureInfo != null)
                    sMonthStr = dt.ToString("MMM", m_CultureInfo);
                else
                    sMonthStr = dt.ToString("MMM");


                sExtDandT = String.Format(DT_FMT, m_sDay, sMonthStr,
                                               m_sYear, m_sHours, m_sMinutes, m_sSeconds);
            }

            return sExtDandT;
		  }


          /// <summary>
		   /// Gets the formatted string based on the bAudioFinder
		   /// </summary>
		   /// <param name="bAudioFinder">AudioFinder format</param>
            /// <param name="bHighPrecision">high precision format - 1/10 second</param>
		  public string GetFormattedString(bool bAudioFinder, bool bHighPrecision)
		  {
              string sExtDandT = "";

              if (bAudioFinder)
              {
                sExtDandT = m_sYear + "-" + m_sMonth + "-" + m_sDay + " " +
                            m_sHours + ":" + m_sMinutes + ":" + m_sSeconds + "." +
                            m_sHundredths + "0";
              }
              else
              {
                  DateTime dt = new DateTime(Convert.ToInt32(m_sYear), Convert.ToInt32(m_sMonth), Convert.ToInt32(m_sDay));

                  string sMonthStr;

                  // Did somebody ask us to use another format of Date and Time?
                  if (m_CultureInfo != null)
                      sMonthStr = dt.ToString("MMM", m_CultureInfo);
                  else
                      sMonthStr = dt.ToString("MMM");

                  if (bHighPrecision)
                  {
                      sExtDandT = GetHighPrecisionDateTimeString();
                  }
                  else
                  {
                      sExtDandT = String.Format(DT_FMT, m_sDay, sMonthStr,
                          m_sYear, m_sHours, m_sMinutes, m_sSeconds);
                  }
		      }

            return sExtDandT;
		  }

		  /// <summary>
		  /// The time shown to the tenth of a second; the stored time is not changed.
		  /// </summary>
		  public override string ToString()
		  {	
            // don't need full precision, just show dates at 1/10 sec level
			return GetFormattedString( false, true );
		  }


        /// <summary>
        /// C# version of GetDateTimeStr()
        /// </summary>
        private string GetHighPrecisionDateTimeString()
        {
            // The hundredths are read as milliseconds here, so 53.47 s gives 470 ms.
            DateTime dt1 = GetDateTimeObject(false);

            int iMilliSecs = dt1.Millisecond;

            dt1 = dt1.AddMilliseconds(-iMilliSecs);

            // At 950 ms or more, rounding would reach 1000 ms, so the time moves on to the next
            // whole second. For example, 09:26:53.96 becomes 09:26:54.0.
            if (iMilliSecs >= 950)
            {
                dt1 = dt1.AddSeconds(1);
            }
            // else round to the nearest 100 ms.
            else
            {
                // The value is rounded to the nearest 100 ms with banker's rounding at the .5
                // points, so 450 ms becomes 400 ms and 470 ms becomes 500 ms.
                iMilliSecs = Convert.ToInt32(Math.Round((iMilliSecs / 100.0), 0) * 100);

                dt1 = dt1.AddMilliseconds(iMilliSecs);
            }

            // The display, month included, is taken from the rounded time; this object keeps its
            // own time.
            return String.Format(HIGHPRECISION_DT_FMT, dt1.Day, dt1.ToString("MMM", m_CultureInfo),
                dt1.Year, dt1.Hour, dt1.Minute, dt1.Second, dt1.Millisecond / 100);
        }


        /// <summary>
        /// creates back a CExtDandT object using DateTime object
        /// </summary>
        private void ReinitialiseExtDandT(DateTime dt)
        {
            Year = String.Format("{0:0000}", dt.Year);
            Month = String.Format("{0:00}", dt.Month);
            Day = String.Format("{0:00}", dt.Day);
            Hours = String.Format("{0:00}", dt.Hour);
            Minutes = String.Format("{0:00}", dt.Minute);
            Seconds = String.Format("{0:00}", dt.Second);
            // Milliseconds are truncated to hundredths, so 999 ms is stored as 99.
            Hundredths = String.Format("{0:00}", dt.Millisecond / 10);
        }

        /// <summary>
        /// C# version of ExtendedDAndTToFractionString()
        /// </summary>
        public DateTime GetDateTimeObject(bool bIgnoreHundredths)
        {
            int iMilliSecs = 0;

            if (!bIgnoreHundredths)
            {
                iMilliSecs = Convert.ToInt32(m_sHundredths) * 10;
            }

            DateTime dt = new DateTime(Convert.ToInt32(m_sYear), Convert.ToInt32(m_sMonth), Convert.ToInt32(m_sDay),
            Convert.ToInt32(m_sHours), Convert.ToInt32(m_sMinutes), Convert.ToInt32(m_sSeconds), iMilliSecs);

            return dt;
        }

        /// <summary>
        /// Difference method for extended date and time object, ignoring milliseconds if so required
        /// </summary>
        /// <returns>difference in seconds</returns>
        public int Difference(CExtDandT oCExtDandT, bool bIgnoreHundredths)
        {
            int iDiff = 0;

            // get Date and Time from oCExtDandT object
            if (oCExtDandT.IsExtDandTSet())
            {
                DateTime dt1 = oCExtDandT.GetDateTimeObject(bIgnoreHundredths);

                // get Date and Time from this object
                if (IsExtDandTSet())
                {
                    DateTime dt2 = GetDateTimeObject(bIgnoreHundredths);

                    iDiff = (int)(Math.Round(dt1.Subtract(dt2).TotalSeconds, 0));
                }
            }
            return (iDiff);
        }

        /// <summary>
        /// Difference method for extended date and time object
        /// </summary>
        /// <returns>difference in milliseconds</returns>
        public long Difference(CExtDandT oCExtDandT)
        {
            long iDiff = 0;

            // get Date and Time from oCExtDandT object
            if (oCExtDandT.IsExtDandTSet())
            {
                DateTime dt1 = oCExtDandT.GetDateTimeObject(false);

                // get Date and Time from this object
                if (IsExtDandTSet())
                {
                    DateTime dt2 = GetDateTimeObject(false);

                    // get time difference in milliseconds
                    iDiff = (long)(Math.Round(dt1.Subtract(dt2).TotalMilliseconds, 0));
                }
            }
            return (iDiff);
        }


        /// <summary>
        /// return hundreds portion of the datetime as an int
        /// </summary>
        public int GetHundredths()
        {
            return Convert.ToInt32(this.m_sHundredths);
        }


        /// <summary>
        /// set the culture info object we want read datetimes in
        /// </summary>
        public void SetCulture(System.Globalization.CultureInfo culture)
        {
            m_CultureInfo = culture;
        }

        #region Operator Overloading

		/// <summary>
		/// operator overloading
		/// </summary>
		public static bool operator < (CExtDandT leftDate, CExtDandT rightDate) 
		{
			bool bLessThan = false;

			// This operator relies on Difference being right minus left. A positive value means
			// the left time is earlier. A null or unset operand makes < and > return false.
			if(leftDate != null && rightDate != null)
			{
				 if(leftDate.Difference(rightDate) > 0)
				 {
					 bLessThan = true;
				 }
			}

			return bLessThan;
		}

		/// <summary>
		/// operator overloading
		/// </summary>
		public static bool operator > (CExtDandT leftDate, CExtDandT rightDate) 
		{
			bool bGreaterThan = false;

			if(leftDate != null && rightDate != null)
			{
				if(leftDate.Difference(rightDate) < 0)
				{
					bGreaterThan = true;
				}
			}

			return bGreaterThan;
		}

		/// <summary>
		/// operator overloading
		/// </summary>
		public static bool operator <= (CExtDandT leftDate, CExtDandT rightDate) 
		{
			bool bLessOrEqualThan = false;

			if(leftDate != null && rightDate != null)
			{
				// Two unset values give a difference of 0, so <= returns true for them, but only
				// when neither operand is null.
				if(leftDate.Difference(rightDate) >= 0)
				{
					bLessOrEqualThan = true;
				}
			}

			return bLessOrEqualThan;
		}

		public static bool operator >= (CExtDandT leftDate, CExtDandT rightDate) 
		{
			bool bGreaterOrEqualThan = false;

			if(leftDate != null && rightDate != null)
			{
				if(leftDate.Difference(rightDate) <= 0)
				{
					bGreaterOrEqualThan = true;
				}
			}

			return bGreaterOrEqualThan;
		}

		/// <summary>
		/// The result is left minus right in milliseconds, but only when left is strictly later. In
		/// every other case it is 0 and never negative.
		/// </summary>
		public static long operator - (CExtDandT leftDate, CExtDandT rightDate)
		{
			long iResult = 0;
			
			if(leftDate > rightDate)
			{
				iResult = rightDate.Difference(leftDate);
			}

			return iResult;
		}
      
        /// <summary>
        /// add/subtract millisecond operator (thsi returns a date, kind of goes against the rest)
        /// </summary>
        /// <param name="leftDate">date operands</param>
        /// <param name="iSubtractMilliSecs">milliseconds to subtract</param>
        public static CExtDandT operator -(CExtDandT leftDate, long iSubtractMilliSecs)
        {
            // copy our initial date
            CExtDandT newCExtDandt = new CExtDandT( leftDate.RawExtDAndTString);

            // converts our extended date object to a date time object
            DateTime dtDate = leftDate.GetDateTimeObject(false);

            // create the timespan object subtract millisecond operands
            TimeSpan timeSpan = TimeSpan.FromMilliseconds(Math.Abs(iSubtractMilliSecs));

            // assuming negative time offset seeks the end
            if (iSubtractMilliSecs < 0)
            {
                dtDate = dtDate.Add(timeSpan);
            }
            else
            {
                dtDate = dtDate.Subtract(timeSpan);
            }

            // Unlike the padded fields below, the year is not padded to four digits, so a year
            // before 1000 would stop the raw string from being rebuilt.
            newCExtDandt.Year = Convert.ToString(dtDate.Year);
            newCExtDandt.Month = Convert.ToString(dtDate.Month).PadLeft(2, '0');
            newCExtDandt.Day = Convert.ToString(dtDate.Day).PadLeft(2, '0');
            newCExtDandt.Hours = Convert.ToString(dtDate.Hour).PadLeft(2, '0');
            newCExtDandt.Minutes = Convert.ToString(dtDate.Minute).PadLeft(2, '0');
            newCExtDandt.Seconds = Convert.ToString(dtDate.Second).PadLeft(2, '0');
            // milliseconds needs to be rounded back to hundredths
            newCExtDandt.Hundredths = Convert.ToString(dtDate.Millisecond / 10).PadLeft(2,'0');

            // The result is rebuilt from the raw string, so if any field had the wrong width, it
            // would carry the original date unchanged.
            newCExtDandt.ReconstructRawString();

            // create the newly adjust date object
            return new CExtDandT(newCExtDandt.RawExtDAndTString);
        }

        /// <summary>
        /// add/subtract millisecond operator (thsi returns a date, kind of goes against the rest)
        /// </summary>
        /// <param name="leftDate">date operands</param>
        /// <param name="iAddMilliSecs">milliseconds to add</param>
        public static CExtDandT operator +(CExtDandT leftDate, long iAddMilliSecs)
        {
            // copy our initial date
            CExtDandT newCExtDandt = new CExtDandT(leftDate.RawExtDAndTString);

            // converts our extended date object to a date time object
            DateTime dtDate = leftDate.GetDateTimeObject(false);

            // create the timespan object add millisecond operands
            TimeSpan timeSpan = TimeSpan.FromMilliseconds(Math.Abs(iAddMilliSecs));

            // assuming negative time offset seeks the start
            if (iAddMilliSecs < 0)
            {
                dtDate = dtDate.Subtract(timeSpan);
            }
            else
            {
                dtDate = dtDate.Add(timeSpan);
            }

            newCExtDandt.Year = Convert.ToString(dtDate.Year);
            newCExtDandt.Month = Convert.ToString(dtDate.Month).PadLeft(2, '0');
            newCExtDandt.Day = Convert.ToString(dtDate.Day).PadLeft(2, '0');
            newCExtDandt.Hours = Convert.ToString(dtDate.Hour).PadLeft(2, '0');
            newCExtDandt.Minutes = Convert.ToString(dtDate.Minute).PadLeft(2, '0');
            newCExtDandt.Seconds = Convert.ToString(dtDate.Second).PadLeft(2, '0');
            // milliseconds needs to be rounded back to hundredths
            newCExtDandt.Hundredths = Convert.ToString(dtDate.Millisecond / 10).PadLeft(2, '0');

            newCExtDandt.ReconstructRawString();

            // create the newly adjust date object
            return new CExtDandT(newCExtDandt.RawExtDAndTString);
        }

		#endregion
	}
}
