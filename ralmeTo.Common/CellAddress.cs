/*
 * Models a spreadsheet cell address in A1 form and keeps its column letters, one-based column
 * number, row number and text form in step, whichever constructor builds it. Letters and numbers
 * convert as bijective base 26 with A as 1, so the key and the index always name the same column.
 */
using System;

namespace ralmeTo.Common
{
    public class CellAddress
    {
        public CellAddress(string address)
        {
            // Splits at the first digit, so "AB12" gives key "AB" and row 12; the address must
            // contain a digit, because the key is only set inside this branch.
            for (int i = 0; i < address.Length; i++)
            {
                if (Char.IsNumber(address[i]))
                {
                    this.ColumnKey = address.Substring(0, i);
                    this.RowIndex = int.Parse(address.Substring(i));
                    break;
                }
            }

            this.ColumnIndex = ConvertColumnKeyToIndex(this.ColumnKey);
            this.Address = address;
        }

        public CellAddress(string columnKey, int rowIndex)
        {
            this.ColumnKey = columnKey;
            this.RowIndex = rowIndex;
            this.ColumnIndex = ConvertColumnKeyToIndex(this.ColumnKey);
            this.Address = string.Format("{0}{1}", this.ColumnKey, this.RowIndex);
        }

        public CellAddress(int columnIndex, int rowIndex)
        {
            this.ColumnKey = ConvertColumnIndexToKey(columnIndex);
            this.RowIndex = rowIndex;
            this.ColumnIndex = columnIndex;
            this.Address = string.Format("{0}{1}", this.ColumnKey, this.RowIndex);
        }

        public string Address { get; private set; }
        public string ColumnKey { get; private set; }
        public int ColumnIndex { get; private set; }
        public int RowIndex { get; private set; }

        /// <summary>
        /// Uses the numeric column, so AB12 becomes R12C28.
        /// </summary>
        public string ToR1C1Address()
        {
            return string.Format("R{0}C{1}", this.RowIndex, this.ColumnIndex);
        }

        #region Private Helpers
        private static int ConvertColumnKeyToIndex(string columnKey)
        {
            int index = 0;
            int multiply = (columnKey.Length - 1);
            for (int i = 0; i < columnKey.Length; i++)
            {
                // Each letter adds its alphabet position (character code minus 64, so 'A' is 1)
                // times a power of 26 that falls from left to right; for "AB", 1×26 + 2×1 = 28.
                // Keys are expected in uppercase.
                index += (Convert.ToInt32(columnKey[i]) - 64) * Convert.ToInt32(Math.Pow(26, Convert.ToDouble(multiply--)));
            }
            return index;
        }

        private static string ConvertColumnIndexToKey(int columnIndex)
        {
            string result = string.Empty;

            // Starts at one less than the key length estimated from the index; for 28 it starts at
            // i = 1.
            for (int i = Convert.ToInt32(Math.Log(Convert.ToDouble(25 * (Convert.ToDouble(columnIndex) + 1))) / Math.Log(26)) - 1; i >= 0; i--)
            {
                // margin counts every column whose key has at most i letters, 26 when i is 1; for
                // 28 the letters come out as (28-26-1)/26 → A, then 27 % 26 → B, giving "AB".
                int margin = Convert.ToInt32(Math.Pow(26, i + 1) - 1) / 25 - 1;

                if (columnIndex > margin)
                {
                    result += Convert.ToChar((((columnIndex - margin - 1) / Convert.ToInt32(Math.Pow(26, i))) % 26 + 64) + 1);
                }
            }

            return result;
        }
        #endregion
    }
}
