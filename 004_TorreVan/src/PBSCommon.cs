namespace TorreVan
{

    using System;
    using System.Data;
    using System.Globalization;
    using System.IO;
    using System.Security.Cryptography;
    using System.Text;
    using System.Text.RegularExpressions;

    /// <summary>
    /// Common class (static class)
    /// </summary>
    public static class PBSCommon
    {

        /// <summary>
        /// Built on first use by ConvertNarrow and then shared by every call.
        /// </summary>
        private static DataTable allToHalfTable;
        /// <summary>
        /// Built on first use by ConvertToKana and then shared by every call.
        /// </summary>
        private static DataTable hiraToKanaTable;

        /// <summary>
        /// Encrypt
        /// </summary>
        /// <param name="data"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        /// <remarks></remarks>

        internal static string EncryptText(string data, string key)
        {

            // The plaintext is taken as UTF-8 and DecryptText reads it back as UTF-8, so both
            // sides must keep the same encoding. The result is Base64 text.
            byte[] bytesData = Encoding.UTF8.GetBytes(data);
            TripleDESCryptoServiceProvider tdes = new TripleDESCryptoServiceProvider();
            byte[] byteKey = Encoding.UTF8.GetBytes(key);

            // Create shared secret length
            tdes.Key = ResizeBytesArray(byteKey, byteKey.Length <= 8 ? 16 : tdes.Key.Length);
            // The key bytes are sized to the cipher key length and the IV is built from the same
            // bytes sized to the 8-byte block. DecryptText derives both the same way, and any
            // change here must be made in both methods or earlier ciphertext will no longer
            // decrypt.
            tdes.IV = ResizeBytesArray(byteKey, tdes.IV.Length);

            // Encrypt
            MemoryStream msStream = new MemoryStream();
            ICryptoTransform ict = tdes.CreateEncryptor();
            CryptoStream cs = new CryptoStream(msStream, ict, CryptoStreamMode.Write);

            cs.Write(bytesData, 0, bytesData.Length);
            // Writes the final padded block. ToArray must come after this call, or the last block
            // is missing from the output.
            cs.FlushFinalBlock();
            byte[] encryptData = msStream.ToArray();

            cs.Close();
            msStream.Close();

            return Convert.ToBase64String(encryptData);

        }

        /// <summary>
        /// Decrypt
        /// </summary>
        /// <param name="data"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        /// <remarks></remarks>

        internal static string DecryptText(string data, string key)
        {

            // Mirrors EncryptText step for step. Key and IV derivation must stay identical to it.
            TripleDESCryptoServiceProvider tdes = new TripleDESCryptoServiceProvider();
            byte[] byteKey = Encoding.UTF8.GetBytes(key);

            // Create shared secret length
            tdes.Key = ResizeBytesArray(byteKey, byteKey.Length <= 8 ? 16 : tdes.Key.Length);
            tdes.IV = ResizeBytesArray(byteKey, tdes.IV.Length);

            // Input that is not valid Base64 throws FormatException here, before any decryption.
            byte[] byteData = Convert.FromBase64String(data);
            MemoryStream msStream = new MemoryStream(byteData);
            ICryptoTransform ict = tdes.CreateDecryptor();
            CryptoStream cs = new CryptoStream(msStream, ict, CryptoStreamMode.Read);
            StreamReader srReader = new StreamReader(cs, Encoding.UTF8);
            // Ciphertext made with a different key usually fails padding removal and throws
            // CryptographicException. It can also return meaningless text instead of throwing.
            string reData = srReader.ReadToEnd();

            srReader.Close();
            cs.Close();
            msStream.Close();

            return reData;

        }

        /// <summary>
        /// Returns an array of exactly newSize bytes. A shorter or equal input is copied and
        /// zero-padded. A longer input is folded: byte i is XORed into position i mod newSize.
        /// Example: 10 bytes into 8 gives [b0^b8, b1^b9, b2, ..., b7].
        /// </summary>
        private static byte[] ResizeBytesArray(byte[] bytes, int newSize)
        {

            byte[] newBytes = new byte[newSize];
            // Equal lengths take this branch, giving a plain copy.
            if (bytes.Length <= newSize)
            {
                //Shared secret Length less then Data Length
                //Copy to data length
                for (int i = 0; i < bytes.Length; i++)
                {
                    newBytes[i] = bytes[i];
                }
            }
            else
            {
                //XOR on Index
                int idx = 0;
                // newBytes starts at all zeros, so the first pass over each position is a copy and
                // later passes XOR on top of it.
                for (int i = 0; i < bytes.Length; i++)
                {
                    //XOR
                    newBytes[idx++] ^= bytes[i];
                    // Wraps the write position so inputs longer than twice newSize keep folding
                    // from the start.
                    if (idx >= newBytes.Length)
                    {
                        idx = 0;
                    }
                }
            }

            return newBytes;

        }

        /// <summary>
        /// Get character
        /// </summary>
        /// <param name="data">String</param>
        /// <returns>Works out returns the length of the string with half-width size of 1 for double byte characters and function that gets the length of the character string with double-width size (gives 2 for double byte character) </returns>
        /// <remarks></remarks>

        // add for 10.3RC4

        public static int GetBytes(string data)
        {

            // Counts by text element, not by char, so a surrogate pair or a base letter with
            // combining marks adds to the width once. An empty string gives 0.
            int i = 0;
            TextElementEnumerator teEnumerator = StringInfo.GetTextElementEnumerator(data);
            while (teEnumerator.MoveNext()) {
                int iLengthCounter;
                string s = teEnumerator.GetTextElement();

                // for performance reasons, do not use Len,but use GetByteCount instead
                iLengthCounter = System.Text.Encoding.UTF8.GetByteCount(s);

                // Half-width katakana take 3 bytes in UTF-8, so without the CheckHalfKana test
                // they would be counted as double width. Elements of 3 or 4 UTF-8 bytes count 2
                // and all others count their UTF-8 byte length, so an accented Latin letter (2
                // bytes) also counts 2. Example: "Aｱあ" gives 1 + 1 + 2 = 4.
                if (iLengthCounter > 2) {
                    // change for 10.3RC4
                    // check Half-width Kana character
                    if (CheckHalfKana(s)) {
                        // Half-width Kana is also single length.
                        i += 1;
                    } else {
                        // Set the count up so that the amount decreases in the case of a double-byte character
                        i += 2;
                    }
                } else {
                    i += iLengthCounter;
                }
            }

            // The total is in width units, half-width counting 1 and full-width counting 2.
            return i;

        }

        /// <summary>
        /// Strings.Asc converts the first character through the current culture's ANSI code page.
        /// The 161–223 window is the single-byte half-width katakana range of Shift_JIS, so this
        /// test only matches those characters when the culture's code page is Shift_JIS.
        /// </summary>
        private static bool CheckHalfKana(string data)
        {

            // Convert Shift JIS code by ASC
            int iStrCode = Microsoft.VisualBasic.Strings.Asc(data);

            // To Half-width Kana, the result of ASC is: ASC(Half-width Kana number 1) = 161 to ASC(Half-width Kana "o" at the end) = 223
            if (161 <= iStrCode && iStrCode <= 223) {
                // Matches ｡ through ﾟ, so half-width punctuation and the voicing marks also count
                // as single width.
                return true;
            }
            return false;

        }

        /// <summary>
        /// Check argument whehter alphabetic characters and numeric characters.
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        /// <remarks></remarks>

        public static bool CheckAlphabetNumeric(string data)
        {

            // An empty string passes. Only ASCII letters and digits match, so full-width forms
            // fail.
            if (data.Length == 0) {
                return true;
            }

            return Regex.IsMatch(data, "^[0-9a-zA-Z]+$");

        }

        /// <summary>
        /// Confirm that the argument is a numeric value.
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        /// <remarks></remarks>

        public static bool CheckNumeric(string data)
        {

            // An empty string counts as numeric, so callers that need a value must check for ""
            // themselves. [0-9] accepts only ASCII digits, so full-width digits fail.
            if (data.Length == 0) {
                return true;
            }

            return Regex.IsMatch(data, "^[0-9]+$");

        }

        /// <summary>
        /// Confirm that the argument is a numerical value by VB.NET specification
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        /// <remarks></remarks>

        public static bool CheckNumeric(string data, NumericPermitTypes type)
        {

            // Only one leading "-" is stripped, so "--1" and "1-" fail. Commas are removed
            // wherever they appear, so ",1" and "1,,2" pass. An empty string passes through
            // CheckNumeric. Example: "-1,234" → "1,234" → "1234" → true.
            string targetData = data;

            if ((type & NumericPermitTypes.Minus) == NumericPermitTypes.Minus) {

                if (targetData.Length > 0 && targetData.Substring(0, 1) == "-") {
                    targetData = targetData.Substring(1);
                    // A lone "-" fails instead of reaching CheckNumeric with an empty string,
                    // which would pass.
                    if (targetData.Length == 0) {
                        return false;
                    }
                }

            }

            if ((type & NumericPermitTypes.Comma) == NumericPermitTypes.Comma) {

                string preData = targetData;
                targetData = targetData.Replace(",", "");

                // A string made only of commas fails for the same reason.
                if (preData.Length > 0 && targetData.Length == 0) {
                    return false;
                }

            }

            return CheckNumeric(targetData);

        }

        /// <summary>
        /// Check data for multi-line (account number full)
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        /// <remarks></remarks>

        public static bool CheckCodeNumber(string data)
        {

            // add for v10.0_1.0C
            for (int counter = 0; counter <= data.Length - 1; counter++) {
                // A character passes if any one of these classes matches: space, the range & ' (
                // ), the range + , - ., an ASCII digit, ?, an uppercase ASCII letter, a backslash,
                // the half-width brackets ｢ ｣, ｦ, or ｱ through ﾟ. The first character that matches
                // none of them makes the whole string fail. An empty string passes.
                if (!Regex.IsMatch(data[counter].ToString(), "^ +$")) {
                    // [&-)] is a range, so it accepts & ' ( and ) together.
                    if (!Regex.IsMatch(data[counter].ToString(), ".*[&-)].*")) {
                        // [+-.] is a range covering + , - and .
                        if (!Regex.IsMatch(data[counter].ToString(), ".*[+-.].*")) {
                            if (!Regex.IsMatch(data[counter].ToString(), "^[0-9]+$")) {
                                if (!Regex.IsMatch(data[counter].ToString(), ".*[?].*")) {
                                    if (!Regex.IsMatch(data[counter].ToString(), ".*[A-Z].*")) {
                                        // The C# literal becomes the regex [\\], which matches a
                                        // single backslash.
                                        if (!Regex.IsMatch(data[counter].ToString(), ".*[\\\\].*")) {
                                            if (!Regex.IsMatch(data[counter].ToString(), ".*[｢-｣].*")) {
                                                if (!Regex.IsMatch(data[counter].ToString(), ".*[ｦ].*")) {
                                                    // ｱ through ﾟ takes in the voicing marks ﾞ and ﾟ. It
                                                    // leaves out ｰ and the small kana ｧ through ｯ.
                                                    // ConvertTeleExchange turns those into characters
                                                    // inside the accepted set.
                                                    if (!Regex.IsMatch(data[counter].ToString(), ".*[ｱ-ﾟ].*")) {
                                                        return false;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return true;

        }

        /// <summary>
        /// Telegraph number and kanoji
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        /// <remarks>for teleex payment</remarks>

        // add for 10.3 RC4
        public static bool CheckTeleExchangeForAccountName(string data)
        {

            for (int counter = 0; counter <= data.Length - 1; counter++) {
                // Like CheckCodeNumber but with a different punctuation set: ( ) and the range , -
                // . /. It has no &, ', ?, + or backslash. Lowercase letters fail, so input is
                // expected to go through ConvertTeleExchange first. An empty string passes.
                if (!Regex.IsMatch(data[counter].ToString(), "^ +$")) {
                    if (!Regex.IsMatch(data[counter].ToString(), ".*[(-)].*")) {
                        if (!Regex.IsMatch(data[counter].ToString(), ".*[,-/].*")) {
                            if (!Regex.IsMatch(data[counter].ToString(), "^[0-9]+$")) {
                                if (!Regex.IsMatch(data[counter].ToString(), ".*[A-Z].*")) {
                                    if (!Regex.IsMatch(data[counter].ToString(), ".*[｢-｣].*")) {
                                        if (!Regex.IsMatch(data[counter].ToString(), ".*[ｦ].*")) {
                                            if (!Regex.IsMatch(data[counter].ToString(), ".*[ｱ-ﾟ].*")) {
                                                // Not eligible
                                                return false;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // eligible
            return true;

        }

        /// <summary>
        /// Telegraph number and piano
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        /// <remarks></remarks>

        // Edit for 10.3 RC4
        public static bool CheckTeleExchange(string data)
        {

            bool flag;

            flag = CheckTeleExchangeForAccountName(data);

            // Same set as CheckTeleExchangeForAccountName, except that a comma anywhere in the
            // string makes it fail.
            if (flag && data.IndexOf(',') != -1) {
                flag = false;
            }

            return flag;

        }

        /// <summary>
        /// Confirm whether it is a valid file name.
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        /// <remarks></remarks>

        public static bool CheckValidFileName(string data)
        {

            // Invalid file name are: \ / : * ? "  < > |
            if (data.IndexOfAny(Path.GetInvalidFileNameChars()) < 0) {
                // The invalid set comes from Path.GetInvalidFileNameChars and varies by platform.
                return true;
            }
            return false;

        }

        /// <summary>
        /// Confirm whether it is a valid path name
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        /// <remarks></remarks>

        public static bool CheckValidPath(string data)
        {

            // Invalid path names are < > |
            if (data.IndexOfAny(Path.GetInvalidPathChars()) < 0) {
                // Path.GetInvalidPathChars is narrower than the file-name set, so : \ / * ? pass
                // here.
                return true;
            }
            return false;

        }

        /// <summary>
        /// If the string argument data is specified, the character array jagged for the specified number of bytes will be obtained.
        /// </summary>
        /// <param name="data"></param>
        /// <param name="cutLength">Returns a the string character array.</param>
        /// <returns></returns>
        /// <remarks>
        /// Argument cutLength treats double byte character as 2 bytes.
        /// If the contents of the first token, Whara, horizontal, and intermediate tokens are the same,
        /// Storing in the string argument by the specified number of bytes will be split horizontal.
        /// When the double byte character enters a single byte boundaries,
        /// Half-width space will be added the end.
        /// </remarks>

        public static string GetCutLengthData(string data, int cutLength)
        {

            // Keeps leading text elements while their GetBytes total stays within cutLength. No
            // filler is appended, so a double-width element at the boundary is dropped. Example:
            // "aあい" with 4 gives "aあ", width 3. A cutLength of 0 or less returns "".
            StringBuilder sbTemp = new StringBuilder();
            string holdTextElement = "";
            int iLengthCounter = 0;
            TextElementEnumerator teEnumerator = StringInfo.GetTextElementEnumerator(data);
            while (teEnumerator.MoveNext()) {
                holdTextElement = teEnumerator.GetTextElement();
                iLengthCounter += GetBytes(holdTextElement);
                // Result of the check processing
                if (iLengthCounter > cutLength) {
                    // Break here when records over
                    break;
                } else {
                    // Concatenate the result of the check processing
                    sbTemp.Append(holdTextElement);
                }
            }

            return sbTemp.ToString();

        }

        /// <summary>
        /// If the string argument data is specified, the specified number of pieces of character strings of the specified number of bytes could be obtained.
        /// </summary>
        /// <param name="data">string argument.</param>
        /// <param name="fillCharacter">Filler characters are obtained</param>
        /// <param name="fixedLength">Set to the specified number of bytes</param>
        /// <param name="positionFlag">Set left.center, right flag.</param>
        /// <returns>Returns a the string character array.</returns>
        /// <remarks></remarks>

        public static string GetFixedLengthData(string data, char fillCharacter, int fixedLength, Position positionFlag)
        {

            //''Calculated by number bytes of padding character to one from nimber of bytes of the specified number of bytes, planting the number of the result，
            //'' length of character string count is set to total up.
            // Change for v10.0 1.0B
            int paddingLen = (fixedLength - GetBytes(data)) / GetBytes(fillCharacter.ToString()) + data.Length;
            //' Change end

            //''Finding the right or left direction
            if (positionFlag == Position.Foward) {
                //'If push the placement on the left side, 
                return data.PadLeft(paddingLen, fillCharacter);
            } else {
                //' Push the placement on the right side 
                return data.PadRight(paddingLen, fillCharacter);
            }

        }

        /// <summary>
        /// By specifying the string argument data, zero string individual of the number of bytes specified could be obtained fixed length.
        /// </summary>
        /// <param name="data"></param>
        /// <param name="fixedLength"></param>
        /// <returns></returns>
        /// <remarks></remarks>

        public static string GetFixedFowardZero(string data, int fixedLength)
        {
            // Pads on the left to fixedLength width units as counted by GetBytes. Example: "12" to
            // 5 gives (5-2)/1+2 = 5 chars, "00012". Wider data is returned unchanged, because
            // nothing is cut.
            return GetFixedLengthData(data, Convert.ToChar("0"), fixedLength, Position.Foward);
        }

        /// <summary>
        /// By specifying the string argument data, up to the number of bytes of string individual the space specified could be obtained specified number of bytes.
        /// </summary>
        /// <param name="data"></param>
        /// <param name="fixedLength"></param>
        /// <returns></returns>
        /// <remarks></remarks>

        public static string GetFixedBackspace(string data, int fixedLength)
        {
            // Pads on the right. Example: "あ" (width 2, 1 char) to 5 gives (5-2)/1+1 = 4 chars, "あ
            // ". A negative computed width makes PadRight throw ArgumentOutOfRangeException.
            return GetFixedLengthData(data, Convert.ToChar(" "), fixedLength, Position.Back);
        }

        /// <summary>
        /// Converted to a comma-delimited format display the data which converted from database to string data. Licensed by the argument, the coma that was there will disappear.
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        /// <remarks></remarks>

        public static string ConvertCommaDisplay(string data)
        {
            //If numerical value to come in, "comma-delimited format are displayed, if not a numerical value goes in, not converted
            if (CheckNumeric(data, NumericPermitTypes.Minus | NumericPermitTypes.Comma) && data != "") {
                // The data != "" test matters because an empty string passes CheckNumeric and
                // Convert.ToInt64 would throw on it. More than 19 digits, or a value beyond the
                // long range, throws OverflowException.
                return ConvertCommaDisplay(Convert.ToInt64(data.Replace(",", "")));
            }

            // Non-numeric input and "" come back unchanged.
            return data;

        }

        /// <summary>
        /// Converted a numeric to comma-delimited format string
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        /// <remarks></remarks>

        public static string ConvertCommaDisplay(int data)
        {
            //intをLongにキャストして返すだけなのでLong引数のConvertCommaDisplayを呼ぶ
            return ConvertCommaDisplay(Convert.ToInt64(data));
        }

        /// <summary>
        /// Converted a numeric to CommaDisplay format
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        /// <remarks></remarks>

        public static string ConvertCommaDisplay(long data)
        {
            //frame rate is 0 (integer display), comma-delimited formatting for the number
            return string.Format("{0:N0}", data);
        }

        /// <summary>
        ///  - If "cancel" of the data converted from database will be converted to the comma-CSV-delimited format display. Licensed by the argument, was placed comma disappears.
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        /// <remarks></remarks>

        public static string ConvertCommaDisplayCancel(string data)
        {
            //If numerical value to come in, "comma-delimited format are displayed, if not a numerical value goes in, not converted
            if (CheckNumeric(data, NumericPermitTypes.Minus | NumericPermitTypes.Comma)) {
                // Only commas are removed. A leading "-" is kept, and "" comes back as "".
                return data.Replace(",", "");
            }

            return data;

        }

        /// <summary>
        /// Converted to half-width character string excluding Kana
        /// "0123456789
        ///  Lowercase alphabetic characters,
        /// Uppercase alphabetic characters
        /// List to convert to using the type
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        /// <remarks></remarks>

        public static string ConvertNarrow(string data)
        {

            // Do not kana conversion because the different product in specifications

            if (allToHalfTable == null) {
                // Configure AllToHalfTable
                CreateAllToHalfTable();
            }

            string dataConverted;
            dataConverted = data;
            // Every source is a single full-width character and no replacement output contains a
            // source, so the row order does not change the result. Besides digits and letters, the
            // table also maps full-width katakana to half-width. Characters without a row, such as
            // ー, ヴ or the full-width space, pass through unchanged.
            foreach (DataRow dr in allToHalfTable.Rows) {
                dataConverted = dataConverted.Replace(dr["All"].ToString(), dr["Half"].ToString());
            }

            return dataConverted;

        }

        /// <summary>
        /// Converted to half-width character string, including Kana
        /// "0123456789
        ///  Lowercase alphabetic characters,
        /// Uppercase alphabetic characters
        /// List to convert to using the type
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        /// <remarks></remarks>

        public static string ConvertToKana(string data)
        {

            string dataConverted;
            // The katakana rows run first through ConvertNarrow. The hiragana rows then map to the
            // same half-width forms, so あ and ア both become ｱ.
            dataConverted = ConvertNarrow(data);

            if (hiraToKanaTable == null) {
                // Configure hiraToKanaTable
                CreateHiraToKanaTable();
            }

            // Voiced kana become two characters, a base kana plus ﾞ or ﾟ, so the string can grow.
            // Example: "が" becomes "ｶﾞ".
            foreach (DataRow dr in hiraToKanaTable.Rows) {
                dataConverted = dataConverted.Replace(dr["All"].ToString(), dr["Half"].ToString());
            }

            return dataConverted;

        }

        private static void CreateAllToHalfTable()
        {

            // Create DataTable
            allToHalfTable = new DataTable();

            // Configure Column
            allToHalfTable.Columns.Add("All");

            // Configure Column
            allToHalfTable.Columns.Add("Half");

            object[] objArray = new object[2];

            int counter;
            // 65296 is U+FF10, full-width "0", paired with ASCII 48 "0". Example: counter 3 maps
            // "３" to "3".
            for (counter = 0; counter <= 9; counter++) {
                // Double-byte number
                objArray[0] = ((char)(65296 + counter)).ToString();
                objArray[1] = ((char)(48 + counter)).ToString();
                allToHalfTable.Rows.Add(objArray);
            }
            // 65345 is U+FF41, full-width "a", paired with ASCII 97.
            for (counter = 0; counter <= 25; counter++) {
                // Double-byte lowercase
                objArray[0] = ((char)(65345 + counter)).ToString();
                objArray[1] = ((char)(97 + counter)).ToString();
                allToHalfTable.Rows.Add(objArray);
            }
            // 65313 is U+FF21, full-width "A", paired with ASCII 65.
            for (counter = 0; counter <= 25; counter++) {
                // Double-byte capital
                objArray[0] = ((char)(65313 + counter)).ToString();
                objArray[1] = ((char)(65 + counter)).ToString();
                allToHalfTable.Rows.Add(objArray);
            }

            // Convert Katakana to half-width Kana

            objArray[0] = "ア";
            objArray[1] = "\uFF71";
            allToHalfTable.Rows.Add(objArray);

            objArray[0] = "イ";
            objArray[1] = "\uFF72";
            allToHalfTable.Rows.Add(objArray);

            objArray[0] = "ウ";
            objArray[1] = "\uFF73";
            allToHalfTable.Rows.Add(objArray);

            objArray[0] = "エ";
            objArray[1] = "\uFF74";
            allToHalfTable.Rows.Add(objArray);

            objArray[0] = "オ";
            objArray[1] = "\uFF75";
            allToHalfTable.Rows.Add(objArray);

            objArray[0] = "カ";
            objArray[1] = "\uFF76";
            allToHalfTable.Rows.Add(objArray);

            objArray[0] = "キ";
            objArray[1] = "\uFF77";
            allToHalfTable.Rows.Add(objArray);

            objArray[0] = "ク";
            objArray[1] = "\uFF78";
            allToHalfTable.Rows.Add(objArray);

            objArray[0] = "ケ";
            objArray[1] = "\uFF79";
            allToHalfTable.Rows.Add(objArray);

            objArray[0] = "コ";
            objArray[1] = "\uFF7A";
            allToHalfTable.Rows.Add(objArray);

            objArray[0] = "サ";
            objArray[1] = "\uFF7B";
            allToHalfTable.Rows.Add(objArray);

            objArray[0] = "シ";
            objArray[1] = "\uFF7C";
            allToHalfTable.Rows.Add(objArray);

            objArray[0] = "ス";
            objArray[1] = "\uFF7D";
            allToHalfTable.Rows.Add(objArray);

            objArray[0] = "セ";
            objArray[1] = "\uFF7E";
            allToHalfTable.Rows.Add(objArray);

            objArray[0] = "ソ";
            objArray[1] = "\uFF7F";
            allToHalfTable.Rows.Add(objArray);

            objArray[0] = "タ";
            objArray[1] = "\uFF80";
            allToHalfTable.Rows.Add(objArray);

            objArray[0] = "チ";
            objArray[1] = "\uFF81";
            allToHalfTable.Rows.Add(objArray);

            objArray[0] = "ツ";
            objArray[1] = "\uFF82";
            allToHalfTable.Rows.Add(objArray);

            objArray[0] = "テ";
            objArray[1] = "\uFF83";
            allToHalfTable.Rows.Add(objArray);

            objArray[0] = "ト";
            objArray[1] = "\uFF84";
            allToHalfTable.Rows.Add(objArray);

            objArray[0] = "ナ";
            objArray[1] = "\uFF85";
            allToHalfTable.Rows.Add(objArray);

            objArray[0] = "ニ";
            objArray[1] = "\uFF86";
            allToHalfTable.Rows.Add(objArray);

            objArray[0] = "ヌ";
            objArray[1] = "\uFF87";
            allToHalfTable.Rows.Add(objArray);

            objArray[0] = "ネ";
            objArray[1] = "\uFF88";
            allToHalfTable.Rows.Add(objArray);


            objArray[0] = "ノ";
            objArray[1] = "\uFF89";
            allToHalfTable.Rows.Add(objArray);

            objArray[0] = "ハ";
            objArray[1] = "\uFF8A";
            allToHalfTable.Rows.Add(objArray);

            objArray[0] = "ヒ";
            objArray[1] = "\uFF8B";
            allToHalfTable.Rows.Add(objArray);

            objArray[0] = "フ";
            objArray[1] = "\uFF8C";
            allToHalfTable.Rows.Add(objArray);

            objArray[0] = "ヘ";
            objArray[1] = "\uFF8D";
            allToHalfTable.Rows.Add(objArray);

            objArray[0] = "ホ";
            objArray[1] = "\uFF8E";
            allToHalfTable.Rows.Add(objArray);

            objArray[0] = "マ";
            objArray[1] = "\uFF8F";
            allToHalfTable.Rows.Add(objArray);

            objArray[0] = "ミ";
            objArray[1] = "\uFF90";
            allToHalfTable.Rows.Add(objArray);

            objArray[0] = "ム";
            objArray[1] = "\uFF91";
            allToHalfTable.Rows.Add(objArray);

            objArray[0] = "メ";
            objArray[1] = "\uFF92";
            allToHalfTable.Rows.Add(objArray);

            objArray[0] = "モ";
            objArray[1] = "\uFF93";
            allToHalfTable.Rows.Add(objArray);

            objArray[0] = "ヤ";
            objArray[1] = "\uFF94";
            allToHalfTable.Rows.Add(objArray);

            objArray[0] = "ユ";
            objArray[1] = "\uFF95";
            allToHalfTable.Rows.Add(objArray);

            objArray[0] = "ヨ";
            objArray[1] = "\uFF96";
            allToHalfTable.Rows.Add(objArray);

            objArray[0] = "ラ";
            objArray[1] = "\uFF97";
            allToHalfTable.Rows.Add(objArray);

            objArray[0] = "リ";
            objArray[1] = "\uFF98";
            allToHalfTable.Rows.Add(objArray);

            objArray[0] = "ル";
            objArray[1] = "\uFF99";
            allToHalfTable.Rows.Add(objArray);

            objArray[0] = "レ";
            objArray[1] = "\uFF9A";
            allToHalfTable.Rows.Add(objArray);

            objArray[0] = "ロ";
            objArray[1] = "\uFF9B";
            allToHalfTable.Rows.Add(objArray);

            objArray[0] = "ワ";
            objArray[1] = "\uFF9C";
            allToHalfTable.Rows.Add(objArray);

            objArray[0] = "ヲ";
            objArray[1] = "\uFF66";
            allToHalfTable.Rows.Add(objArray);

            objArray[0] = "ン";
            objArray[1] = "\uFF9D";
            allToHalfTable.Rows.Add(objArray);

            objArray[0] = "ガ";
            // Voiced and semi-voiced kana have no single half-width form, so they map to the base
            // kana followed by ﾞ or ﾟ.
            objArray[1] = "\uFF76\uFF9E";
            allToHalfTable.Rows.Add(objArray);

            objArray[0] = "ギ";
            objArray[1] = "\uFF77\uFF9E";
            allToHalfTable.Rows.Add(objArray);

            objArray[0] = "グ";
            objArray[1] = "\uFF78\uFF9E";
            allToHalfTable.Rows.Add(objArray);

            objArray[0] = "ゲ";
            objArray[1] = "\uFF79\uFF9E";
            allToHalfTable.Rows.Add(objArray);

            objArray[0] = "ゴ";
            objArray[1] = "\uFF7A\uFF9E";
            allToHalfTable.Rows.Add(objArray);

            objArray[0] = "ザ";
            objArray[1] = "\uFF7B\uFF9E";
            allToHalfTable.Rows.Add(objArray);

            objArray[0] = "ジ";
            objArray[1] = "\uFF7C\uFF9E";
            allToHalfTable.Rows.Add(objArray);

            objArray[0] = "ズ";
            objArray[1] = "\uFF7D\uFF9E";
            allToHalfTable.Rows.Add(objArray);

            objArray[0] = "ゼ";
            objArray[1] = "\uFF7E\uFF9E";
            allToHalfTable.Rows.Add(objArray);

            objArray[0] = "ゾ";
            objArray[1] = "\uFF7F\uFF9E";
            allToHalfTable.Rows.Add(objArray);

            objArray[0] = "ダ";
            objArray[1] = "\uFF80\uFF9E";
            allToHalfTable.Rows.Add(objArray);

            objArray[0] = "ヂ";
            objArray[1] = "\uFF81\uFF9E";
            allToHalfTable.Rows.Add(objArray);

            objArray[0] = "ヅ";
            objArray[1] = "\uFF82\uFF9E";
            allToHalfTable.Rows.Add(objArray);

            objArray[0] = "デ";
            objArray[1] = "\uFF83\uFF9E";
            allToHalfTable.Rows.Add(objArray);

            objArray[0] = "ド";
            objArray[1] = "\uFF84\uFF9E";
            allToHalfTable.Rows.Add(objArray);

            objArray[0] = "バ";
            objArray[1] = "\uFF8A\uFF9E";
            allToHalfTable.Rows.Add(objArray);

            objArray[0] = "ビ";
            objArray[1] = "\uFF8B\uFF9E";
            allToHalfTable.Rows.Add(objArray);

            objArray[0] = "ブ";
            objArray[1] = "\uFF8C\uFF9E";
            allToHalfTable.Rows.Add(objArray);

            objArray[0] = "ベ";
            objArray[1] = "\uFF8D\uFF9E";
            allToHalfTable.Rows.Add(objArray);

            objArray[0] = "ボ";
            objArray[1] = "\uFF8E\uFF9E";
            allToHalfTable.Rows.Add(objArray);

            objArray[0] = "パ";
            objArray[1] = "\uFF8A\uFF9F";
            allToHalfTable.Rows.Add(objArray);

            objArray[0] = "ピ";
            objArray[1] = "\uFF8B\uFF9F";
            allToHalfTable.Rows.Add(objArray);


            objArray[0] = "プ";
            objArray[1] = "\uFF8C\uFF9F";
            allToHalfTable.Rows.Add(objArray);

            objArray[0] = "ペ";
            objArray[1] = "\uFF8D\uFF9F";
            allToHalfTable.Rows.Add(objArray);

            objArray[0] = "ポ";
            objArray[1] = "\uFF8E\uFF9F";
            allToHalfTable.Rows.Add(objArray);

            objArray[0] = "ァ";
            objArray[1] = "\uFF67";
            allToHalfTable.Rows.Add(objArray);

            objArray[0] = "ィ";
            objArray[1] = "\uFF68";
            allToHalfTable.Rows.Add(objArray);

            objArray[0] = "ゥ";
            objArray[1] = "\uFF69";
            allToHalfTable.Rows.Add(objArray);

            objArray[0] = "ェ";
            objArray[1] = "\uFF6A";
            allToHalfTable.Rows.Add(objArray);

            objArray[0] = "ォ";
            objArray[1] = "\uFF6B";
            allToHalfTable.Rows.Add(objArray);

            objArray[0] = "ャ";
            objArray[1] = "\uFF6C";
            allToHalfTable.Rows.Add(objArray);

            objArray[0] = "ュ";
            objArray[1] = "\uFF6D";
            allToHalfTable.Rows.Add(objArray);

            objArray[0] = "ョ";
            objArray[1] = "\uFF6E";
            allToHalfTable.Rows.Add(objArray);

            objArray[0] = "ッ";
            objArray[1] = "\uFF6F";
            allToHalfTable.Rows.Add(objArray);

        }

        private static void CreateHiraToKanaTable()
        {

            // Create DataTable
            hiraToKanaTable = new DataTable();

            // Configure Column
            hiraToKanaTable.Columns.Add("All");

            // Configure Column
            hiraToKanaTable.Columns.Add("Half");

            object[] objArray = new object[2];

            objArray[0] = "あ";
            objArray[1] = "\uFF71";
            hiraToKanaTable.Rows.Add(objArray);

            objArray[0] = "い";
            objArray[1] = "\uFF72";
            hiraToKanaTable.Rows.Add(objArray);

            objArray[0] = "う";
            objArray[1] = "\uFF73";
            hiraToKanaTable.Rows.Add(objArray);

            objArray[0] = "え";
            objArray[1] = "\uFF74";
            hiraToKanaTable.Rows.Add(objArray);

            objArray[0] = "お";
            objArray[1] = "\uFF75";
            hiraToKanaTable.Rows.Add(objArray);

            objArray[0] = "か";
            objArray[1] = "\uFF76";
            hiraToKanaTable.Rows.Add(objArray);

            objArray[0] = "き";
            objArray[1] = "\uFF77";
            hiraToKanaTable.Rows.Add(objArray);

            objArray[0] = "く";
            objArray[1] = "\uFF78";
            hiraToKanaTable.Rows.Add(objArray);

            objArray[0] = "け";
            objArray[1] = "\uFF79";
            hiraToKanaTable.Rows.Add(objArray);

            objArray[0] = "こ";
            objArray[1] = "\uFF7A";
            hiraToKanaTable.Rows.Add(objArray);

            objArray[0] = "さ";
            objArray[1] = "\uFF7B";
            hiraToKanaTable.Rows.Add(objArray);

            objArray[0] = "し";
            objArray[1] = "\uFF7C";
            hiraToKanaTable.Rows.Add(objArray);

            objArray[0] = "す";
            objArray[1] = "\uFF7D";
            hiraToKanaTable.Rows.Add(objArray);

            objArray[0] = "せ";
            objArray[1] = "\uFF7E";
            hiraToKanaTable.Rows.Add(objArray);

            objArray[0] = "そ";
            objArray[1] = "\uFF7F";
            hiraToKanaTable.Rows.Add(objArray);

            objArray[0] = "た";
            objArray[1] = "\uFF80";
            hiraToKanaTable.Rows.Add(objArray);

            objArray[0] = "ち";
            objArray[1] = "\uFF81";
            hiraToKanaTable.Rows.Add(objArray);

            objArray[0] = "つ";
            objArray[1] = "\uFF82";
            hiraToKanaTable.Rows.Add(objArray);

            objArray[0] = "て";
            objArray[1] = "\uFF83";
            hiraToKanaTable.Rows.Add(objArray);

            objArray[0] = "と";
            objArray[1] = "\uFF84";
            hiraToKanaTable.Rows.Add(objArray);

            objArray[0] = "な";
            objArray[1] = "\uFF85";
            hiraToKanaTable.Rows.Add(objArray);

            objArray[0] = "に";
            objArray[1] = "\uFF86";
            hiraToKanaTable.Rows.Add(objArray);

            objArray[0] = "ぬ";
            objArray[1] = "\uFF87";
            hiraToKanaTable.Rows.Add(objArray);

            objArray[0] = "ね";
            objArray[1] = "\uFF88";
            hiraToKanaTable.Rows.Add(objArray);

            objArray[0] = "の";
            objArray[1] = "\uFF89";
            hiraToKanaTable.Rows.Add(objArray);

            objArray[0] = "は";
            objArray[1] = "\uFF8A";
            hiraToKanaTable.Rows.Add(objArray);

            objArray[0] = "ひ";
            objArray[1] = "\uFF8B";
            hiraToKanaTable.Rows.Add(objArray);

            objArray[0] = "ふ";
            objArray[1] = "\uFF8C";
            hiraToKanaTable.Rows.Add(objArray);

            objArray[0] = "へ";
            objArray[1] = "\uFF8D";
            hiraToKanaTable.Rows.Add(objArray);

            objArray[0] = "ほ";
            objArray[1] = "\uFF8E";
            hiraToKanaTable.Rows.Add(objArray);

            objArray[0] = "ま";
            objArray[1] = "\uFF8F";
            hiraToKanaTable.Rows.Add(objArray);

            objArray[0] = "み";
            objArray[1] = "\uFF90";
            hiraToKanaTable.Rows.Add(objArray);

            objArray[0] = "む";
            objArray[1] = "\uFF91";
            hiraToKanaTable.Rows.Add(objArray);

            objArray[0] = "め";
            objArray[1] = "\uFF92";
            hiraToKanaTable.Rows.Add(objArray);

            objArray[0] = "も";
            objArray[1] = "\uFF93";
            hiraToKanaTable.Rows.Add(objArray);

            objArray[0] = "や";
            objArray[1] = "\uFF94";
            hiraToKanaTable.Rows.Add(objArray);

            objArray[0] = "ゆ";
            objArray[1] = "\uFF95";
            hiraToKanaTable.Rows.Add(objArray);

            objArray[0] = "よ";
            objArray[1] = "\uFF96";
            hiraToKanaTable.Rows.Add(objArray);

            objArray[0] = "ら";
            objArray[1] = "\uFF97";
            hiraToKanaTable.Rows.Add(objArray);

            objArray[0] = "り";
            objArray[1] = "\uFF98";
            hiraToKanaTable.Rows.Add(objArray);

            objArray[0] = "る";
            objArray[1] = "\uFF99";
            hiraToKanaTable.Rows.Add(objArray);

            objArray[0] = "れ";
            objArray[1] = "\uFF9A";
            hiraToKanaTable.Rows.Add(objArray);

            objArray[0] = "ろ";
            objArray[1] = "\uFF9B";
            hiraToKanaTable.Rows.Add(objArray);

            objArray[0] = "わ";
            objArray[1] = "\uFF9C";
            hiraToKanaTable.Rows.Add(objArray);

            objArray[0] = "を";
            objArray[1] = "\uFF66";
            hiraToKanaTable.Rows.Add(objArray);

            objArray[0] = "ん";
            objArray[1] = "\uFF9D";
            hiraToKanaTable.Rows.Add(objArray);

            objArray[0] = "が";
            // Voiced hiragana map to the base half-width kana followed by ﾞ, as in the katakana
            // table.
            objArray[1] = "\uFF76\uFF9E";
            hiraToKanaTable.Rows.Add(objArray);

            objArray[0] = "ぎ";
            objArray[1] = "\uFF77\uFF9E";
            hiraToKanaTable.Rows.Add(objArray);

            objArray[0] = "ぐ";
            objArray[1] = "\uFF78\uFF9E";
            hiraToKanaTable.Rows.Add(objArray);

            objArray[0] = "げ";
            objArray[1] = "\uFF79\uFF9E";
            hiraToKanaTable.Rows.Add(objArray);

            objArray[0] = "ご";
            objArray[1] = "\uFF7A\uFF9E";
            hiraToKanaTable.Rows.Add(objArray);

            objArray[0] = "ざ";
            objArray[1] = "\uFF7B\uFF9E";
            hiraToKanaTable.Rows.Add(objArray);

            objArray[0] = "じ";
            objArray[1] = "\uFF7C\uFF9E";
            hiraToKanaTable.Rows.Add(objArray);

            objArray[0] = "ず";
            objArray[1] = "\uFF7D\uFF9E";
            hiraToKanaTable.Rows.Add(objArray);

            objArray[0] = "ぜ";
            objArray[1] = "\uFF7E\uFF9E";
            hiraToKanaTable.Rows.Add(objArray);

            objArray[0] = "ぞ";
            objArray[1] = "\uFF7F\uFF9E";
            hiraToKanaTable.Rows.Add(objArray);

            objArray[0] = "だ";
            objArray[1] = "\uFF80\uFF9E";
            hiraToKanaTable.Rows.Add(objArray);

            objArray[0] = "ぢ";
            objArray[1] = "\uFF81\uFF9E";
            hiraToKanaTable.Rows.Add(objArray);


            objArray[0] = "づ";
            objArray[1] = "\uFF82\uFF9E";
            hiraToKanaTable.Rows.Add(objArray);

            objArray[0] = "で";
            objArray[1] = "\uFF83\uFF9E";
            hiraToKanaTable.Rows.Add(objArray);

            objArray[0] = "ど";
            objArray[1] = "\uFF84\uFF9E";
            hiraToKanaTable.Rows.Add(objArray);

            objArray[0] = "ば";
            objArray[1] = "\uFF8A\uFF9E";
            hiraToKanaTable.Rows.Add(objArray);

            objArray[0] = "び";
            objArray[1] = "\uFF8B\uFF9E";
            hiraToKanaTable.Rows.Add(objArray);

            objArray[0] = "ぶ";
            objArray[1] = "\uFF8C\uFF9E";
            hiraToKanaTable.Rows.Add(objArray);

            objArray[0] = "べ";
            objArray[1] = "\uFF8D\uFF9E";
            hiraToKanaTable.Rows.Add(objArray);

            objArray[0] = "ぼ";
            objArray[1] = "\uFF8E\uFF9E";
            hiraToKanaTable.Rows.Add(objArray);

            objArray[0] = "ぱ";
            objArray[1] = "\uFF8A\uFF9F";
            hiraToKanaTable.Rows.Add(objArray);

            objArray[0] = "ぴ";
            objArray[1] = "\uFF8B\uFF9F";
            hiraToKanaTable.Rows.Add(objArray);

            objArray[0] = "ぷ";
            objArray[1] = "\uFF8C\uFF9F";
            hiraToKanaTable.Rows.Add(objArray);

            objArray[0] = "ぺ";
            objArray[1] = "\uFF8D\uFF9F";
            hiraToKanaTable.Rows.Add(objArray);

            objArray[0] = "ぽ";
            objArray[1] = "\uFF8E\uFF9F";
            hiraToKanaTable.Rows.Add(objArray);

            // Small hiragana map to the small half-width forms. ConvertToUpper later turns these
            // into full size.
            objArray[0] = "ぁ";
            objArray[1] = "\uFF67";
            hiraToKanaTable.Rows.Add(objArray);

            objArray[0] = "ぃ";
            objArray[1] = "\uFF68";
            hiraToKanaTable.Rows.Add(objArray);

            objArray[0] = "ぅ";
            objArray[1] = "\uFF69";
            hiraToKanaTable.Rows.Add(objArray);

            objArray[0] = "ぇ";
            objArray[1] = "\uFF6A";
            hiraToKanaTable.Rows.Add(objArray);

            objArray[0] = "ぉ";
            objArray[1] = "\uFF6B";
            hiraToKanaTable.Rows.Add(objArray);

            objArray[0] = "ゃ";
            objArray[1] = "\uFF6C";
            hiraToKanaTable.Rows.Add(objArray);

            objArray[0] = "ゅ";
            objArray[1] = "\uFF6D";
            hiraToKanaTable.Rows.Add(objArray);

            objArray[0] = "ょ";
            objArray[1] = "\uFF6E";
            hiraToKanaTable.Rows.Add(objArray);

            objArray[0] = "っ";
            objArray[1] = "\uFF6F";
            hiraToKanaTable.Rows.Add(objArray);

        }

        /// <summary>
        /// Telegraph number, Kanji conversion
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        /// <remarks></remarks>

        // Add for 10.3RC4
        public static string ConvertTeleExchange(string data)
        {

            // ConvertToUpper runs first, so small kana become full size and Latin letters become
            // uppercase. Then ｰ becomes "-". Every character changed here then falls inside the
            // sets accepted by the CheckTeleExchange methods.
            string convertedData;

            // converted in capital latter
            convertedData = ConvertToUpper(data);

            // —(Center line)"ｰ" converted in -(Hyphen-Minus avoid being convert kana).
            convertedData = convertedData.Replace("\uFF70", "-");

            return convertedData;

        }

        /// <summary>
        /// Converted to capital latter string
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        /// <remarks></remarks>

        public static string ConvertToUpper(string data)
        {

            // ToUpper follows the current culture, so a few letters, such as i under a Turkish
            // culture, do not map to A–Z. The small kana replacements exist because the check
            // methods accept only the full-size half-width forms.
            string convertData;

            convertData = data;

            // Convert all latter to capital latter
            convertData = convertData.ToUpper();

            // "ｧ,ｨ,ｩ,ｪ,ｫ,ｬ,ｭ,ｮ,ｯ" are converted to "ｱ,ｲ,ｳ,ｴ,ｵ,ﾔ,ﾕ,ﾖ,ﾂ"
            convertData = convertData.Replace("\uFF67", "\uFF71");
            // Each replacement maps one small kana to its full-size half-width form. No output is
            // an input of another line, so the order of these lines does not matter.
            convertData = convertData.Replace("\uFF68", "\uFF72");
            convertData = convertData.Replace("\uFF69", "\uFF73");
            convertData = convertData.Replace("\uFF6A", "\uFF74");
            convertData = convertData.Replace("\uFF6B", "\uFF75");
            convertData = convertData.Replace("\uFF6C", "\uFF94");
            convertData = convertData.Replace("\uFF6D", "\uFF95");
            convertData = convertData.Replace("\uFF6E", "\uFF96");
            convertData = convertData.Replace("\uFF6F", "\uFF82");

            return convertData;

        }

        /// <summary>
        /// Converted values from database to int?. DBNull or null is converted to null.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        /// <remarks></remarks>

        // Add for 10.3 RC4
        public static int? ConvertDBValueToInt(object value)
        {

            // Convert.ToInt32 throws FormatException for text that is not a number, including "",
            // and OverflowException for values outside int. Fractional values round to the nearest
            // even number: 2.5 gives 2 and 3.5 gives 4.
            if (value == DBNull.Value || value == null) {
                return null;
            } else {
                return Convert.ToInt32(value);
            }

        }

        /// <summary>
        ///  Converted database-related (COIXFPARAM.PAR_CHAR) data into long? data type format.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        /// <remarks></remarks>

        // Add for 10.3.1 RC4
        public static long? ConvertDBValueToLong(object value)
        {

            if (value == DBNull.Value || value == null) {
                return null;
            } else {
                // Same rules as ConvertDBValueToInt over the long range.
                return Convert.ToInt64(value);
            }

        }

        /// <summary>
        /// Return the string "?, ?, ?, ..." string.
        /// Constant dependencies on SQL search condition, etc. "WHERE A IN (?, ?, ?)," for the build condition.
        /// </summary>
        /// <param name="count"></param>
        /// <returns></returns>
        /// <remarks></remarks>

        // Add for 10.3 RC4
        public static string GetSQLParamString(int count)
        {

            // Placeholders are joined without spaces. Example: 3 gives "?,?,?". A count of 0 or
            // less gives "".
            return GetRepeatString("?", ",", count);

        }

        /// <summary>
        ///  Returns the specified number of the character string in the repeat specified with the delimiter character string.
        /// </summary>
        /// <param name="repeatString">Target string.</param>
        /// <param name="separator">Delimiter string.</param>
        /// <param name="count">Repeat count.</param>
        /// <returns></returns>
        /// <remarks></remarks>

        // Add for 10.3 RC4
        public static string GetRepeatString(string repeatString, string separator, int count)
        {

            StringBuilder sb = new StringBuilder();

            // A count of 0 or less skips the loop and returns "". The separator goes only between
            // items, never at the ends.
            for (int counter = 0; counter <= count - 1; counter++) {
                if (counter != 0) {
                    sb.Append(separator);
                }
                sb.Append(repeatString);
            }

            return sb.ToString();

        }

        /// <summary>
        /// When you read the data from the file, because you do not know whether the read (through FileStream) character byte count of total character, so you can not use Get*ForFile logic. This method does not rely on character byte count, calculate only from the SJIS byte count(only use while Get*ForFile).
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        /// newly added in 10.4.1

        private static int GetBytesForFile(string data)
        {

            // Counts Shift_JIS bytes: 1 for ASCII and half-width katakana, 2 for full-width
            // characters. On .NET Core and later, the shift_jis encoding is available only after
            // CodePagesEncodingProvider is registered; otherwise GetEncoding throws.
            return Encoding.GetEncoding("shift_jis").GetBytes(data).Length;

        }

        /// <summary>
        /// Keeps whole text elements whose Shift_JIS byte total fits in cutLength. Back keeps them
        /// from the start. Any other position keeps them from the end. Example: "12345" with
        /// cutLength 3 gives "123" for Back and "345" otherwise.
        /// </summary>
        private static string GetCutLengthDataForFile(string data, int cutLength, Position positionFlag)
        {

            // The first pass only counts elements so the array can be sized. The second pass fills
            // it, allowing the walk from the end.
            int iLengthCounter = 0;
            int idx = 0;
            TextElementEnumerator teEnumerator = StringInfo.GetTextElementEnumerator(data);
            while (teEnumerator.MoveNext()) {
                idx += 1;
            }
            string[] targetData = new string[idx];
            teEnumerator = StringInfo.GetTextElementEnumerator(data);
            idx = 0;
            while (teEnumerator.MoveNext()) {
                targetData[idx] = teEnumerator.GetTextElement();
                idx += 1;
            }
            StringBuilder sbTemp = new StringBuilder();
            if (positionFlag == Position.Back) {
                for (idx = 0; idx < targetData.Length; idx++) {
                    iLengthCounter += GetBytesForFile(targetData[idx]);
                    // The scan stops at the first element that does not fit, so a 2-byte character
                    // straddling the limit is dropped and the result can be one byte short.
                    if (iLengthCounter > cutLength) {
                        // Break here when records over
                        break;
                    } else {
                        // Concatenate the result of the check processing
                        sbTemp.Append(targetData[idx]);
                    }
                }
            } else {
                for (idx = targetData.Length - 1; idx > -1; idx += -1) {
                    iLengthCounter += GetBytesForFile(targetData[idx]);
                    if (iLengthCounter > cutLength) {
                        // Break when records over
                        break;
                    } else {
                        // Concatenate the result of the check processing
                        sbTemp.Insert(0, targetData[idx]);
                    }
                }
            }

            return sbTemp.ToString();

        }

        /// <summary>
        /// Same padding rule as GetFixedLengthData but measured in Shift_JIS bytes. Example: "ｱｲ"
        /// (2 bytes, 2 chars) to 5 with spaces gives (5-2)/1+2 = 5 chars. "あ" (2 bytes, 1 char)
        /// gives 4 chars, which is 5 bytes. Data already wider than fixedLength is returned
        /// unchanged. A negative computed width makes PadLeft or PadRight throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        private static string GetFixedLengthDataForFile(string data, char fillCharacter, int fixedLength, Position positionFlag)
        {

            //''Calculated by number bytes of padding character to one from nimber of bytes of the specified number of bytes, planting the number of the result，
            //'' length of character string count is set to total up.
            // Change for v10.0 1.0B
            int paddingLen = (fixedLength - GetBytesForFile(data)) / GetBytesForFile(fillCharacter.ToString()) + data.Length;
            //' Change end

            //''Finding the right or left direction
            if (positionFlag == Position.Foward) {
                //'If push the placement on the left side, 
                return data.PadLeft(paddingLen, fillCharacter);
            } else {
                //' Push the placement on the right side 
                return data.PadRight(paddingLen, fillCharacter);
            }

        }

        /// <summary>
        /// There is no cut here. A value wider than fixedLength comes back unchanged, or throws
        /// when the computed width is negative.
        /// </summary>
        public static string GetFixedFowardZeroForFile(string data, int fixedLength)
        {

            return GetFixedLengthDataForFile(data, Convert.ToChar("0"), fixedLength, Position.Foward);

        }

        /// <summary>
        /// Cuts to fixedLength bytes first, so the padding width can never be negative and the
        /// result never exceeds fixedLength Shift_JIS bytes. Example: "あいう" to 5 becomes "あい" (4
        /// bytes) and then "あい " (5 bytes).
        /// </summary>
        public static string GetFixedBackspaceForFile(string data, int fixedLength)
        {

            string wk = "";

            // Position.Back keeps the leading characters.
            wk = GetCutLengthDataForFile(data, fixedLength, Position.Back);
            return GetFixedLengthDataForFile(wk, Convert.ToChar(" "), fixedLength, Position.Back);

        }

    }

}
