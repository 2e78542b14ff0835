/*
 * Static helpers for a Korean-language application: text validation by character class, a 13-digit
 * resident-number checksum with gender and age lookups, reading integers aloud as Korean numerals,
 * date parsing that falls back to the current time, random alphanumeric strings, byte-weighted
 * truncation, string cleanup, file-size units and GDI+ image resizing. The methods share no state.
 * They link only through overload delegation and a few helper calls: IsNull guards the SSN and
 * email checks, GetByteLength sizes the double-length GetString, and NextRandom feeds
 * RandomString.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Text.RegularExpressions;

using System.Globalization; 
using System.Linq;

using System.Security.Cryptography; 
using System.Drawing;
using System.Drawing.Imaging;
namespace ralmeTo.Common
{
    /// <summary>
    /// Holds no fields, and every member is static, so calls need no instance and no set-up order.
    /// </summary>
    public class Util
    {
        #region Number 체크
	    /// <summary>
		  /// 숫자 체크
		  /// </summary>
		  /// <param name="inputStr"></param>
		  /// <returns></returns>
		  public static Boolean IsNumber(String inputStr)
		  {
			  // Only ASCII digits pass, so a sign, decimal point or space gives false, and an
			  // empty string fails the "+" quantifier. A null input makes Regex.IsMatch throw
			  // ArgumentNullException.
			  return System.Text.RegularExpressions.Regex.IsMatch(inputStr, @"^[0-9]+$");
		  }
        #endregion Number 체크

	    #region 주민번호 유효성 체크
		  /// <summary>
		  /// 주민번호 유효성 체크
		  /// </summary>
		  /// <param name="inputStr1"></param>
		  /// <param name="inputStr2"></param>
		  /// <returns></returns>
		  public static Boolean IsSSN(String inputStr1, String inputStr2)
		  {
			  string ssN1 = inputStr1.ToString();
			  string ssN2 = inputStr2.ToString();
			  // The two parts are joined and only the first 13 characters are read. A shorter
			  // total makes Substring throw, a non-digit makes int.Parse throw, and characters
			  // past the thirteenth are ignored.
			  string strSSN = ssN1 + ssN2;

			  int MN1 = 0;
			  int[] MA1 = new int[13];
			  for (int i = 0; i < 13; i++)
			  {
				  MA1[i] = int.Parse(strSSN.Substring(i, 1));
			  }

			  // The first twelve digits are weighted 2 through 9, then 2 through 5, and summed.
			  // The thirteenth digit is the check digit compared below.
			  MN1 = (MA1[0] * 2 + MA1[1] * 3 + MA1[2] * 4 + MA1[3] * 5 + MA1[4] * 6 + MA1[5] * 7 + MA1[6] * 8 + MA1[7] * 9 + MA1[8] * 2 + MA1[9] * 3 + MA1[10] * 4 + MA1[11] * 5);
			  MN1 = MN1 % 11;

			  int MN2 = 0;
			  // The expected check digit is 11 minus the remainder, with 10 and 11 cut to 0 and 1.
			  // For example, a weighted sum of 124 leaves 3, so 8 is expected; a remainder of 1
			  // gives 10, which becomes 0; a remainder of 0 gives 11, which becomes 1.
			  MN2 = 11 - MN1;
			  if (MN2 > 9) MN2 = MN2 % 10;

			  if (MN2 != MA1[12]) return false;

			  return true;
		  }
	    #endregion 주민번호 유효성 체크

        #region 주민번호로 성별
	    public static String GetGenderBySSN(string ssn)
	    {
		    // Null, empty or whitespace-only input, or a length other than 13, throws. The
		    // checksum is not checked here.
		    if (IsNull(ssn) || ssn.Length != 13) throw new Exception("Invalid user SSN");

		    string ssn1 = ssn.Substring(6, 1);

		    // The seventh character decides: 1 or 3 is Male, 2 or 4 is Female, and any other value
		    // throws.
		    if (ssn1.Equals("1") || ssn1.Equals("3"))
			    return "Male";
		    else if (ssn1.Equals("2") || ssn1.Equals("4"))
			    return "Female";
		    else
			    throw new Exception("Invalid user SSN");
	    }
	    #endregion 주민번호로 성별

        #region 주민번호로 나이 
	    public static string GetAgeBySSN(string ssn)
	    {
		    // The same guard as GetGenderBySSN, so a bad SSN throws instead of returning an age.
		    if (IsNull(ssn) || ssn.Length != 13) throw new Exception("Invalid user SSN");

		    int currYear = System.DateTime.Now.Year;
		    // The seventh digit gives the century of the two-digit birth year: 3 and 4 are born
		    // from 2000 on, the rest in the 1900s. For example, "90" with 1 is 1990, "05" with 3 is 2005.
		    int birthYear = System.Convert.ToInt32(ssn.Substring(0, 2)) + ((ssn.Substring(6, 1) == "3" || ssn.Substring(6, 1) == "4") ? 2000 : 1900);

		    // Only the years are subtracted, so month and day are not considered. Math.Abs turns a
		    // birth year later than the current year into a positive number.
		    return System.Convert.ToString(Math.Abs(currYear - birthYear));
	    }
	    #endregion 주민번호로 나이 

        #region 이메일 체크
	    public static Boolean IsEmail(string inputStr)
	    {
		    // Whitespace-only input returns false before the pattern runs.
		    if (IsNull(inputStr)) return false;

		    // The domain is either a bracket followed by three dotted groups of 1 to 3 digits, or
		    // one or more labels each ending in a dot. The final part is 2 to 4 letters or 1 to 3
		    // digits, with an optional closing bracket. Digit groups are not range-checked.
		    string EmailRegPattern = @"^([\w-\.]+)@((\[[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([\w-]+\.)+))([a-zA-Z]{2,4}|[0-9]{1,3})(\]?)$";
		    return System.Text.RegularExpressions.Regex.IsMatch(inputStr, EmailRegPattern);
	    }
	    #endregion 이메일 체크

        #region 한글 체크
	    public static bool IsHangul(string input)
	    {
		    if (input == null || input.Length == 0)
			    return false;

		    // The range 가-힣 covers precomposed Hangul syllables only, so spaces, digits and
		    // separate jamo fail.
		    System.Text.RegularExpressions.Regex reg = new System.Text.RegularExpressions.Regex("[가-힣]");

		    for (int i = 0; i < input.Length; i++)
		    {
			    // Each one-character substring is tested on its own, so the unanchored pattern
			    // still checks every character. The first miss returns false.
			    if (!reg.IsMatch(input.Substring(i, 1)))
				    return false;
		    }

		    return true;
	    }
	    #endregion 한글 체크

        #region 영대소문자 체크
	    public static bool IsEnglish(string input)
	    {
		    if (input == null || input.Length == 0)
			    return false;

		    // Only ASCII letters match, so accented Latin letters, spaces and digits give false.
		    System.Text.RegularExpressions.Regex reg = new System.Text.RegularExpressions.Regex("[a-zA-Z]");

		    for (int i = 0; i < input.Length; i++)
		    {
			    if (!reg.IsMatch(input.Substring(i, 1)))
				    return false;
		    }

		    return true;
	    }
	    #endregion 영대소문자 체크

        #region 한글 및 영어(대소문자 혼합) 체크
	    public static bool IsHangulEnglish(string input)
	    {
		    if (input == null || input.Length == 0)
			    return false;

		    char[] AlphabetChkArray = input.ToCharArray();
		    for (int i = 0; i < AlphabetChkArray.Length; i++)
		    {
			    // char.IsLetter accepts a letter in any script, not just Hangul or Latin, while
			    // digits, spaces and punctuation return false.
			    if (!char.IsLetter(AlphabetChkArray[i]))
				    return false;
		    }

		    return true;
	    }
	    #endregion 한글 및 영어(대소문자 혼합) 체크

        #region 숫자 및 영어 체크
	    public static bool IsNumberEnglish(string input)
	    {
		    // This is the same per-character test as IsEnglishNumber, except that IsNull rejects
		    // whitespace-only input first.
		    if (IsNull(input)) return false;

		    System.Text.RegularExpressions.Regex reg = new System.Text.RegularExpressions.Regex("[a-zA-Z0-9]");

		    for (int i = 0; i < input.Length; i++)
		    {
			    if (!reg.IsMatch(input.Substring(i, 1)))
				    return false;
		    }

		    return true;
	    }
	    #endregion 숫자 및 영어 체크

        #region 영어 및 숫자 체크
	    public static bool IsEnglishNumber(string input)
	    {
		    if (input == null || input.Length == 0)
			    return false;

		    System.Text.RegularExpressions.Regex reg = new System.Text.RegularExpressions.Regex("[a-zA-Z0-9]");

		    for (int i = 0; i < input.Length; i++)
		    {
			    if (!reg.IsMatch(input.Substring(i, 1)))
				    return false;
		    }

		    return true;
	    }
	    #endregion 영어 및 숫자 체크

        #region 한글, 영어, 숫자 체크
	    public static bool IsHangulEnglishNumber(string input)
	    {
		    if (input == null || input.Length == 0)
			    return false;

		    // ASCII letters, ASCII digits and precomposed Hangul syllables pass. Any other
		    // character, including a space, gives false.
		    System.Text.RegularExpressions.Regex reg = new System.Text.RegularExpressions.Regex("[a-zA-Z0-9가-힣]");

		    for (int i = 0; i < input.Length; i++)
		    {
			    if (!reg.IsMatch(input.Substring(i, 1)))
				    return false;
		    }

		    return true;
	    }
	    #endregion 한글, 영어, 숫자 체크

        #region 숫자를 Hangle로 Return
	    /// <summary>
	    /// 숫자를 Hangle로 Return
	    /// </summary>
	    /// <param name="lngNumber"></param>
	    /// <returns></returns>
	    public static String NumberToHangle(int lngNumber)
	    {
		    // bFlag is true while a nonzero digit of the current four-digit group has been written
		    // but the group's unit (만, 억) has not.
		    bool bFlag = false;
		    string strHangle = "";
		    int lngTcnt;
		    int lngI;
		    string[] strHNum = { "", "일", "이", "삼", "사", "오", "육", "칠", "팔", "구" };
		    string[] strHDan = { "", "십", "백", "천" };
		    // One large unit per four-digit group. An int has at most 10 digits, so only indices 0
		    // to 2 are reached.
		    string[] strHum = { "", "만", "억", "조", "경" };
		    string strNumber;

		    // For example, 1234 gives "천이백삼십사", 12 gives "십이", 10000 gives "일만", 100000000 gives
		    // "억" once with no "만", and 0 gives an empty string because zero digits are skipped.
		    strNumber = String.Format("{0}", lngNumber);

		    strHangle = "";
		    bFlag = false;

		    for (lngI = 0; lngI < strNumber.Length; lngI++)
		    {
			    // lngTcnt is the digit's place counted from the right, starting at 1. (lngTcnt -
			    // 1) % 4 is its place within a group, and (lngTcnt - 1) / 4 is the group.
			    lngTcnt = strNumber.Length - lngI;
			    if (strNumber.Substring(lngI, 1) != "0")
			    {
				    bFlag = true;
				    // At the ones place of a group, the digit is written with the group's large
				    // unit, including 일 for 1, which closes the group.
				    if ((lngTcnt - 1) % 4 == 0)
				    {
					    strHangle += strHNum[int.Parse(strNumber.Substring(lngI, 1))] + strHum[(lngTcnt - 1) / 4];
					    bFlag = false;
				    }
				    else
				    {
					    // Any exception from the parse below is swallowed, and that character adds
					    // nothing.
					    try
					    {
						    // Inside a group, a 1 before 십, 백 or 천 is dropped, so 10 reads "십" not
						    // "일십".
						    if (strNumber.Substring(lngI, 1) == "1")
						    {
							    strHangle += strHDan[(lngTcnt - 1) % 4];
						    }
						    else
						    {
							    strHangle += strHNum[int.Parse(strNumber.Substring(lngI, 1))] + strHDan[(lngTcnt - 1) % 4];
						    }
					    }
					    catch (Exception) { }
				    }
			    }
			    else
			    {
				    // The digit at the bottom of a group is zero, but higher digits of that group
				    // were written. The group unit is added here so it is not lost. For example,
				    // 10001000 gives "천", then "만" at this step, then "천", making "천만천".
				    if ((lngTcnt - 1) % 4 == 0 & bFlag)
				    {
					    strHangle += strHum[(lngTcnt - 1) / 4];
					    bFlag = false;
				    }
			    }
		    }
		    return strHangle;
	    }
	    #endregion 숫자를 Hangle로 Return

        #region Date Format 변경
	    /// <summary>
		  /// 인풋으로 받아온 Date Format 변경
		  /// </summary>
		  /// <param name="dateFormat"></param>
		  /// <returns></returns>
		  public static DateTime ConvertDateTime(string dateFormat)
		  {
			  // DateTime.Now.ToString() uses the thread's culture. The parse therefore succeeds
			  // only when dateFormat matches that text exactly; otherwise the catch returns the
			  // current time.
			  return ConvertDateTime(System.DateTime.Now.ToString(), dateFormat);
		  }

		  /// <summary>
		  /// 문자열을 Date Format으로 변경
		  /// </summary>
		  /// <param name="inputStr"></param>
		  /// <returns></returns>
		  public static DateTime ConvertDateTime(string inputStr, string dateFormat)
		  {
			  //dateFormat-입력된 문자열을 DateTime으로 변환될 때 적용될 포맷.  
			  //예) inputStr ( 2007/07/01) Default
			  //     dateFormat("YYYY/MM/DD", "YYYYMMDD", "YYYYMM", "YYYY")  
			  // Date Format 강제 정의

			  System.Globalization.DateTimeFormatInfo Info = new System.Globalization.DateTimeFormatInfo();
			  Info.DateSeparator = "/";

			  // A "/" in the format string stands for the culture's date separator, and fr-FR's is
			  // "/". Format letters are .NET custom specifiers and are case-sensitive, as in yyyy,
			  // MM, dd.
			  IFormatProvider culture = new System.Globalization.CultureInfo("fr-FR", true);
			  DateTime dt = new DateTime();

			  try
			  {
				  // Fields missing from the format take defaults: "yyyyMM" gives day 1.
				  // NoCurrentDateDefault takes a time-only format's date from DateTime.MinValue
				  // rather than today.
				  dt = DateTime.ParseExact(inputStr, dateFormat, culture, System.Globalization.DateTimeStyles.NoCurrentDateDefault);
			  }
			  catch
			  {
				  // Every failure, including null input or a mismatched format, lands here, so a
				  // caller cannot tell a failed parse from a parse of the current moment.
				  dt = System.DateTime.Now;			//에러 발생 시 오늘 날짜!
			  }
			  return dt;
		  }
	    #endregion Date Format 변경

        #region 입력 Date 날짜 요일 Return
	    /// <summary>
		  /// 입력Date 날짜 요일 Return
		  /// </summary>
		  /// <param name="inputStr"></param>
		  /// <returns></returns>
		  public static String GetDayName(string inputStr)
		  {
			  System.Globalization.DateTimeFormatInfo Info = new System.Globalization.DateTimeFormatInfo();
			  Info.DateSeparator = "/";

			  IFormatProvider culture = new System.Globalization.CultureInfo("fr-FR", true);
			  DateTime dt = new DateTime();

			  try
			  {
				  // The input must match "yyyy/MM/dd" exactly. Anything else falls back to today's
				  // weekday.
				  dt = DateTime.ParseExact(inputStr, "yyyy/MM/dd", culture, System.Globalization.DateTimeStyles.NoCurrentDateDefault);
			  }
			  catch
			  {
				  dt = System.DateTime.Now;			//에러 발생 시 오늘 날짜!
			  }

			  System.DayOfWeek Day = dt.DayOfWeek;
			  // DayOfWeek.ToString returns the English enum name, such as "Monday", whatever the
			  // culture.
			  return Day.ToString();
		  }

		  /// <summary>
		  /// 입력Date의 날짜 요일 Return
		  /// </summary>
		  /// <param name="inputDate"></param>
		  /// <returns></returns>
		  public static String GetDayName(System.DateTime inputDate)
		  {
			  return inputDate.DayOfWeek.ToString();
		  }
        #endregion 입력 Date 날짜 요일 Return

	    #region 랜덤 문자 (숫자 + 영어)
	      public static string RandomString(int strLen)
		  {
			  int rnum = 0;

			  int leftlimit = 48; //numeral '0' 
			  // 48 to 122 spans '0' to 'z', 75 code points. This includes seven punctuation marks
			  // between '9' and 'A' and six between 'Z' and 'a'.
			  int rightlimit = 122;

              string retRandomStr = null;
              // The generator is disposed when the loop ends, and NextRandom only uses it inside
              // this block.
              using (RandomNumberGenerator rnds = RandomNumberGenerator.Create())
              {
			      for (int i = 0; i < strLen; i++)
                  {
                      // Each character gets at most 75 draws; the loop stops at the first draw
                      // that is accepted.
                      for (int leftlimitCnt = leftlimit; leftlimitCnt <= rightlimit; leftlimitCnt++)
				      {
                          rnum = NextRandom(rnds, leftlimit, rightlimit + 1);

                          // The accepted values are 48 to 57 for digits, 65 to 90 for upper case,
                          // and 97 to 122 for lower case: 62 of the 75 values.
                          if (rnum >= leftlimit && rnum <= rightlimit && (rnum <= 57 || rnum >= 65 && rnum <= 90 || rnum >= 97))
                              break;
				      }

                      // Concatenating onto the initial null works, but when strLen is 0 or
                      // negative the loop never runs and null is returned.
                      retRandomStr += System.Convert.ToChar(rnum).ToString();
                  }
              }

			  return retRandomStr;
		  }

	      private static int NextRandom(RandomNumberGenerator rng, int minValue, int maxValue)
	      {
		      byte[] buffer = new byte[4];
		      uint range = (uint)(maxValue - minValue);
		      // Draws at or above limit are redrawn so every remainder is equally likely. For the
		      // range of 75, uint.MaxValue % 75 is 45, so limit is 4294967250, an exact multiple
		      // of 75.
		      uint limit = uint.MaxValue - (uint.MaxValue % range);
		      uint value;

		      do
		      {
			      rng.GetBytes(buffer);
			      value = BitConverter.ToUInt32(buffer, 0);
		      } while (value >= limit);

		      // The result lies in [minValue, maxValue). maxValue must exceed minValue, or the
		      // modulo above divides by zero.
		      return (int)(minValue + value % range);
	      }
        #endregion 랜덤 문자 (숫자 + 영어)

	    #region 한글은 2byte 처리 및 지정된 갯수의 문자만큼 잘라냄 (UTF-8)
	    //I N D E X	  |(3-0) (4-1) (4-2) (4-3) (5-4)|
	    //COUNT		           |(3-0) (4-1) (4-2) (4-3)|
	    //STR			  |A       B   C     D    E↑|
	    //index,count 시작 위치 및 전체 문자열 갯수 지정
	    //count를 지정 문자 갯수로 지정 후 문자열 반환
	    /// <summary>
	    /// 한글은 2byte 처리 및 지정된 갯수의 문자만큼 잘라냄
	    /// </summary>
	    /// <param name="strData">원본 문자열</param>
	    /// <param name="count">실제 표현 문자열(Byte)</param>
	    /// <returns>count 지정 길이 만큼 자른 문자열</returns>
	    public static string GetString(string strData, int count)
	    {
		    // Starts at weight 0 and appends "..." when anything is cut.
		    return GetString(strData, 0, count, "...");
	    }


	    /// <summary>
	    /// 지정된 index 및 count 만큼 strData에서 String을 잘라낸다.
	    /// </summary>
	    /// <param name="strData">Cut하려는 원본 문자열</param>
	    /// <param name="index">문자열 Cut을 시작할 위치(0부터 시작)</param>
	    /// <param name="count">문자열에서 Cut할 문자수</param>
	    /// <param name="suffix">추가 문자열</param>
	    /// <returns>Cut 길이 만큼 자른 문자열</returns>
	    public static string GetString(string strData, int index, int count, string suffix)
	    {
		    // nStr is the running weight: 1 for a character that encodes to one UTF-8 byte, 2 for
		    // any longer one. For example, Hangul syllables take 3 bytes but count 2.
		    int nStr = 0;
		    string sReturnText = "";
		    int i;

		    // For example, "가나다" with count 3 keeps "가" (weight 2). "나" would reach 4, past 3, so
		    // it is skipped and the loop stops, giving "가...". "ABCDE" with count 3 gives
		    // "ABC...".
		    for (i = 0; i < strData.Length; i++)
		    {
			    byte[] bt = new byte[2];
			    bt = System.Text.Encoding.UTF8.GetBytes(strData.Substring(i, 1));

			    // Runs before the current character is weighed, so the loop ends once the weight
			    // has reached index + count.
			    if (count + index <= nStr)
			    {
				    break;
			    }
			    if (bt.GetUpperBound(0) < 1)
			    {
				    nStr = nStr + 1;

				    // A single-byte character is kept once its end passes index.
				    if (index < nStr)
					    sReturnText = sReturnText + strData.Substring(i, 1);
			    }
			    else if (bt[0] > 128)
			    {
				    nStr = nStr + 2;

				    // A two-weight character that would end past index + count is not kept, but
				    // its weight still counts, so the next pass breaks.
				    if (index < nStr && count + index >= nStr)
					    sReturnText = sReturnText + strData.Substring(i, 1);
			    }
		    }

		    // The suffix is added whenever the result is shorter than the input, whether the cut
		    // was at the start, the end or both.
		    if (!strData.Length.Equals(sReturnText.Length))
			    sReturnText += suffix;

		    return sReturnText;
	    }

        /// <summary>
		/// 지정된 원본 문자열의 바이트 길이를 지정한 길이만큼 잘라낸다.
		/// </summary>
		/// <param name="value">원본 문자열</param>
		/// <param name="length">원하는 문자열의 바이트 길이</param>
		/// <param name="suffix">추가 문자열</param>
		/// <returns>Cut 길이 만큼 자른 문자열</returns>
		public static string GetString(string value, double length, string suffix)
		{
			// Null or empty input returns null rather than the empty string.
			if (value == null || value.Length == 0)
				return null;

			// GetByteLength weighs by UTF-8 length, while the loop below weighs by Unicode
			// category. Characters such as "©" therefore count 2 here but 1 below.
			int maxLength = GetByteLength(value);

			if (maxLength > length)
			{
				double len = 0;
				int el;

				for (el = 0; el < value.Length; el++)
				{
					char c = value[el];

					// Letters in the OtherLetter category, such as Hangul syllables and CJK
					// ideographs, count 2; everything else counts 1.
					len += System.Char.GetUnicodeCategory(c).ToString() == "OtherLetter" ? 2 : 1;

					if (len > length)
					{
						break;
					}
				}

				// el is the first character that pushed the weight past length, so it is left out.
				// For example, "가나다" with length 4 returns "가나" plus suffix.
				return value.Substring(0, el) + suffix;
			}
			else
			{
				return value;
			}
		}
	    #endregion 한글은 2byte 처리 및 지정된 갯수의 문자만큼 잘라냄 (UTF-8)

	    #region 한글은 2byte 처리
	    /// <summary>
		  /// 한글은 2byte 처리
		  /// </summary>
		  /// <param name="strData"></param>
		  /// <returns></returns>
		  public static int GetByteLength(string strData)
		  {
			  int nStr = 0;
			  int i;

			  for (i = 0; i < strData.Length; i++)
			  {
				  byte[] bt = new byte[2];
				  bt = System.Text.Encoding.UTF8.GetBytes(strData.Substring(i, 1));

				  // One UTF-8 byte counts 1. Any multi-byte encoding starts with a byte above 128
				  // and counts 2, so "A가" gives 3. A null input throws.
				  if (bt.GetUpperBound(0) < 1)
				  {
					  nStr = nStr + 1;
				  }
				  else if (bt[0] > 128)
				  {
					  nStr = nStr + 2;
				  }
			  }

			  return nStr;
		  }
	    #endregion 한글은 2byte 처리

        #region null 체크 (check param null then return true/false)
	    /// <summary>
		  /// null 체크 (check param null then return true/false)
		  /// </summary>
		  /// <param name="inputStr"></param>
		  /// <returns></returns>
		  public static bool IsNull(string inputStr)
		  {
			  // Whitespace-only text counts as null here, and every caller in this class relies on
			  // that.
			  return inputStr == null || inputStr.Trim().Length == 0 ? true : false;
		  }
	    #endregion null 체크 (check param null then return true/false)

	    #region 분리자로 분리 후 ArrayList 생성
	    public static ArrayList Splitter(String sep, String data)
	    {
		    if (sep == "|`|" || sep == "|")
		    {
			    // Regex.Split treats sep as a pattern, where "|" means alternation. Turning each
			    // pipe in both sep and data into the same token makes the pipe separators match
			    // literally. Other separators are still read as patterns, so "." matches any
			    // character.
			    sep = sep.Replace("|", "`//`/");
			    data = data.Replace("|", "`//`/");
		    }

		    ArrayList list = new ArrayList();

		    // For example, "|" with "a|b" gives ["a", "b"]. Empty data gives one empty string.
		    foreach (string word in System.Text.RegularExpressions.Regex.Split(data, sep))
		    {
			    list.Add(word);
		    }

		    return list;
	    }
	    #endregion 분리자로 분리 후 ArrayList 생성

	    #region 앞글자 대문자 변경
	    public static string ToUpperFirstLetter(string data)
	    {
            StringBuilder registerFirstLetter = new StringBuilder(data);

		    int index;
            int idx = 0;
		    int max = data.Length;

		    for (index = 0; index < max; index++)
		    {
			    // The first character and each character right after a whitespace are upper-cased;
			    // other letters are left as they are. For example, "hello world" becomes "Hello
			    // World".
			    if (index == 0 || char.IsWhiteSpace(data[index]))
			    {
				    if (index == 0)
					    idx = index;
				    else
					    idx = index + 1;

				    // A whitespace at the last position would point past the end, so it is
				    // skipped.
				    if (idx < max)
				    {
					    registerFirstLetter.Remove(idx, 1);
					    // Remove then Insert at the same index keeps the length unchanged, so
					    // positions in data and the builder stay aligned.
					    registerFirstLetter.Insert(idx, char.ToUpper(data[idx]));
				    }
			    }
		    }

		    return registerFirstLetter.ToString();

	    }
	    #endregion 앞글자 대문자 변경

	    #region 파일 사이즈 체크
	    public static string FileSizeCheck(string size)
	    {
		    // A non-numeric string makes Convert.ToInt64 throw FormatException.
		    double chkSize = System.Convert.ToInt64(size);

		    if (chkSize < 1024)
		    {
			    return string.Format("{0:#0}Byte", chkSize);
		    }
		    else if (chkSize < 1048576)
		    {
			    // "{0:#0}" rounds to a whole number. For example, "1536" is 1.5 KB and prints
			    // "2KB".
			    return string.Format("{0:#0}KB", chkSize / 1024);
		    }
		    else if (chkSize < 1073741824)
		    {
			    return string.Format("{0:#0}MB", chkSize / 1024 / 1024);
		    }
		    else
		    {
			    return string.Format("{0:#0}GB", chkSize / 1024 / 1024 / 1024);
		    }
	    }

	    public static long FileSizeCheck(long size)
	    {
		    // The same thresholds, but with integer division and no unit, so 1536 returns 1, and
		    // the caller must work out the unit from the input.
		    if (size < 1024)
		    {
			    return size;
		    }
		    else if (size < 1048576)
		    {
			    return size / 1024;
		    }
		    else if (size < 1073741824)
		    {
			    return size / 1024 / 1024;
		    }
		    else
		    {
			    return size / 1024 / 1024 / 1024;
		    }
	    }
	    #endregion 파일 사이즈 체크

	    #region 원본 이미지 비율에 맞춰서  이미지 리사이즈
	    public static System.Drawing.Image ImageResizer(System.Drawing.Image img, int percent)
	    {
		    // The same factor scales both axes, so 50 halves width and height.
		    float reSize = percent / 100.00f;
		    return ImageResizer(img, reSize, reSize);
	    }

	    private static System.Drawing.Image ImageResizer(System.Drawing.Image img, float width, float height)
	    {
		    int OriginalWidth = img.Width;
		    int OriginalHeigth = img.Height;
		    // Convert.ToInt32 rounds half to even, so 101 pixels at 50% gives 50. Math.Max keeps
		    // each side at least 1 pixel.
		    int ResizedWidth = Math.Max(1, Convert.ToInt32(OriginalWidth * width));
		    int ResizedHeight = Math.Max(1, Convert.ToInt32(OriginalHeigth * height));

		    // The 24-bit RGB format keeps no alpha channel. The caller owns and must dispose the
		    // returned bitmap; the input image is left open.
		    System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(ResizedWidth, ResizedHeight, PixelFormat.Format24bppRgb);
		    System.Drawing.Graphics graphic = System.Drawing.Graphics.FromImage(bitmap);
		    graphic.DrawImage(img, new System.Drawing.Rectangle(0, 0, ResizedWidth, ResizedHeight), new System.Drawing.Rectangle(0, 0, OriginalWidth, OriginalHeigth), GraphicsUnit.Pixel);
		    graphic.Dispose();

		    return bitmap;
	    }

	    public static System.Drawing.Image ImageResizer(System.Drawing.Image image, int width, int height)
	    {
		    int OriginalWidth = image.Width;
		    int OriginalHeigth = image.Height;

		    // The image is stretched to exactly width by height, so the aspect ratio changes
		    // unless the caller keeps it. Zero or negative sizes make the Bitmap constructor
		    // throw.
		    System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(width, height, PixelFormat.Format24bppRgb);
		    System.Drawing.Graphics graphic = System.Drawing.Graphics.FromImage(bitmap);
		    graphic.DrawImage(image, new System.Drawing.Rectangle(0, 0, width, height), new System.Drawing.Rectangle(0, 0, OriginalWidth, OriginalHeigth), System.Drawing.GraphicsUnit.Pixel);
		    graphic.Dispose();

		    return bitmap;
	    }

	    public static void ImageResizer(System.Drawing.Image image, int width, int height, string fileFullPath, System.Drawing.Imaging.ImageFormat imageFormat)
	    {
		    int OriginalWidth = image.Width;
		    int OriginalHeigth = image.Height;

		    System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(width, height, PixelFormat.Format24bppRgb);
		    System.Drawing.Graphics graphic = System.Drawing.Graphics.FromImage(bitmap);
		    graphic.DrawImage(image, new System.Drawing.Rectangle(0, 0, width, height), new System.Drawing.Rectangle(0, 0, OriginalWidth, OriginalHeigth), GraphicsUnit.Pixel);
		    graphic.Dispose();

		    bitmap.Save(fileFullPath, imageFormat);
		    bitmap.Dispose();
		    // The calling thread is blocked for 300 ms after the file is written.
		    System.Threading.Thread.Sleep(300);
	    }

	    public static System.Drawing.Image ImageResizer(System.IO.Stream imageStream, int width, int height)
	    {
		    // Decoding starts at the stream's current position. The decoded image is disposed
		    // here, but the stream stays open for the caller.
		    System.Drawing.Image image = System.Drawing.Image.FromStream(imageStream);
		    int OriginalWidth = image.Width;
		    int OriginalHeigth = image.Height;

		    System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(width, height, PixelFormat.Format24bppRgb);
		    System.Drawing.Graphics graphic = System.Drawing.Graphics.FromImage(bitmap);
		    graphic.DrawImage(image, new System.Drawing.Rectangle(0, 0, width, height), new System.Drawing.Rectangle(0, 0, OriginalWidth, OriginalHeigth), GraphicsUnit.Pixel);
		    graphic.Dispose();
		    image.Dispose();

		    return bitmap;
	    }

	    public static void ImageResizer(System.IO.Stream imageStream, int width, int height, string fileFullPath, System.Drawing.Imaging.ImageFormat imageFormat)
	    {
		    System.Drawing.Image image = System.Drawing.Image.FromStream(imageStream);
		    int OriginalWidth = image.Width;
		    int OriginalHeigth = image.Height;

		    System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(width, height, PixelFormat.Format24bppRgb);
		    System.Drawing.Graphics graphic = System.Drawing.Graphics.FromImage(bitmap);
		    graphic.DrawImage(image, new System.Drawing.Rectangle(0, 0, width, height), new System.Drawing.Rectangle(0, 0, OriginalWidth, OriginalHeigth), GraphicsUnit.Pixel);
		    graphic.Dispose();
		    image.Dispose();

		    // The bitmap is saved and disposed here, so nothing is returned to dispose.
		    bitmap.Save(fileFullPath, imageFormat);
		    bitmap.Dispose();
	    }
	    #endregion 원본 이미지 비율에 맞춰서  이미지 리사이즈

	    #region 문자열 관련
	    /// <summary>
		/// 문자열 특수문자 모두 삭제
		/// </summary>
		/// <param name="inputStr">문자열</param>
		/// <returns></returns>
		public static string RemoveSpecialCharacters(string inputStr)
		{
			string retStr = string.Empty;
			// Keeps ASCII letters, digits and Hangul syllables, so spaces and punctuation are
			// removed too.
			System.Text.RegularExpressions.Regex regEx = new System.Text.RegularExpressions.Regex(@"[^a-zA-Z가-힣0-9]");

			retStr = regEx.Replace(inputStr, string.Empty);

			return retStr;
		}

		/// <summary>
		/// 문자열에서 숫자만 남기고 모두 삭제
		/// </summary>
		/// <param name="inputStr">문자열</param>
		/// <returns></returns>
		public static string OnlyNumbersRemove(string inputStr)
		{
			string retStr = string.Empty;
			// Every character except an ASCII digit is removed, so "a1-b2" becomes "12".
			System.Text.RegularExpressions.Regex regEx = new System.Text.RegularExpressions.Regex(@"[^0-9]");

			retStr = regEx.Replace(inputStr, string.Empty);

			return retStr;
		}

		/// <summary>
		/// 문자열에서 HTML 태그 모두 삭제
		/// </summary>
		/// <param name="inputStr">문자열</param>
		/// <returns></returns>
		public static string RemoveHTML(string inputStr)
		{
			string retStr = string.Empty;
			// Removes any text from "<" to the next ">", which also cuts plain text such as "a < b
			// > c" to "a  c". An empty "<>" stays, and entities are not decoded.
			System.Text.RegularExpressions.Regex regEx = new System.Text.RegularExpressions.Regex("<[^>]+>");

			retStr = regEx.Replace(inputStr, string.Empty);

			return retStr;
		}

		/// <summary>
		/// 문자열 내에서 기준 문자값을 토대로 문자열을 잘라 Distinct 리스트로 만든 후 다시 기준 서식으로 합치기
		/// </summary>
		/// <param name="inputStr">문자열</param>
		/// <returns></returns>
		public static string StrDistinct(string inputStr, char chr)
		{
			string retStr = string.Empty;

			// Pieces are compared by exact, case-sensitive text. Distinct keeps the first
			// occurrence of each in order, so "a^b^a^^c" gives "a^b^^c", with the empty piece kept
			// once.
			List<string> strList = inputStr.Split(chr).ToList();
			IEnumerable<string> distinctStrList = strList.Distinct();

			foreach (string chg in distinctStrList)
			{
				retStr += chg + chr;
			}

			// Drops the separator added after the last piece. Empty input splits to one empty
			// piece, so "" comes back.
			retStr = retStr != string.Empty ? retStr.Substring(0, retStr.Length - 1) : string.Empty;

			return retStr;
		}

		/// <summary>
		/// 문자열 내에서 "^" 문자값을 토대로 문자열을 잘라 Distinct 리스트로 만든 후 다시 기준 서식으로 합치기
		/// </summary>
		/// <param name="inputStr">문자열</param>
		/// <returns></returns>
		public static string StrDistinct(string inputStr)
		{
			// Uses "^" as the separator.
			return StrDistinct(inputStr, '^');
		}
	    #endregion 문자열 관련
    }
}
