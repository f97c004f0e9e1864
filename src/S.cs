/*
 * Wraps a single web client that talks to one server script, keeping all state in static fields,
 * so calls must run one at a time. Init sets credentials and a base address; each call then sets
 * the "c" query value to a command number and either downloads a JSON object of numbered rows or
 * posts form data and reads back a numeric ID. After a successful RunCommand, Read steps through
 * rows "1", "2" and so on into the current row, and the typed getters read fields of that row,
 * falling back to zero or a default. Cancel stops the retry loops, and LastError holds the outcome
 * of the last command.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net;
using System.Windows.Forms;
using System.Text.Json.Nodes;
using System.Text.Json;
using System.Globalization;

namespace Ralmetra
{
    static class S
    {
        /// <summary>
        /// Shared by every call; its QueryString keeps "c" and any added parameters between calls
        /// until they are removed.
        /// </summary>
        static MyWebClient _wc;
        /// <summary>
        /// The current row, set only by Read; every getter reads it, so Read must have returned
        /// true first.
        /// </summary>
        static JsonObject _jo;
        /// <summary>
        /// The whole parsed response of the last RunCommand, with rows under the keys "1", "2" and
        /// so on.
        /// </summary>
        static JsonObject _joMulti;
        /// <summary>
        /// Key number of the next row Read will take; RunCommand resets it to 1.
        /// </summary>
        static int _joMultiIndex;
        /// <summary>
        /// Checked before each attempt, so a request already under way still finishes or fails
        /// before the loop stops.
        /// </summary>
        public static bool Cancel;
        /// <summary>
        /// Set to "" on success, "Null data" on a cancelled or rejected download, or the server's
        /// "error" value.
        /// </summary>
        public static string LastError;

        /// <summary>
        /// Retries on any exception until Cancel is set, except an HTTP error status, which ends at
        /// once. Returns null when cancelled or on such a status, which callers report as "Null data".
        /// </summary>
        static byte[] DownloadData()
        {
            while (!Cancel)
            {
                // The empty address resolves against BaseAddress, with the current QueryString
                // appended.
                try { return _wc.DownloadData(""); }
                catch (WebException e) when (e.Status == WebExceptionStatus.ProtocolError) { return null; }
                catch (Exception) { }
            }
            return null;
        }

        /// <summary>
        /// Retries on any exception until Cancel is set, except an HTTP error status, which ends at
        /// once with the error's message. That, or "" on cancel, never parses as an ID, so the
        /// upload methods treat it as a failure and show it.
        /// </summary>
        static string UploadString(string Data)
        {
            while (!Cancel)
            {
                try { return _wc.UploadString("", Data); }
                catch (WebException e) when (e.Status == WebExceptionStatus.ProtocolError) { return e.Message; }
                catch (Exception) { }
            }
            return "";
        }

        public static void Init(string username, string password)
        {
            LastError = "";
            // A sign-in after a logout that cancelled a running sync starts with requests allowed
            // again.
            Cancel = false;
            // Lets Init run again, such as after a logout, without leaving the old client open.
            _wc?.Dispose();
            _wc = new MyWebClient();
            _wc.BaseAddress = Global.ServerUrl("https://server.example/TC/TC25Beta1.php");

            // Encoding.ASCII turns any non-ASCII character in the name or password into '?' before
            // encoding.
            string credentials = Convert.ToBase64String(Encoding.ASCII.GetBytes(username + ":" + password));
            _wc.Headers[HttpRequestHeader.Authorization] = string.Format("Basic {0}", credentials);
            _wc.QueryString.Clear();
            // "c" starts at -1; each command overwrites it, and RemoveParameters never removes it.
            _wc.QueryString.Add("c", "-1");
        }

        public static void Dispose()
        {
            _wc.Dispose();
        }

        public static bool RunCommand(R.Command c)
        {
            // The command's enum value becomes the query value, so a command whose value is 5
            // sends c=5.
            _wc.QueryString["c"] = ((int)c).ToString();
            byte[] buffer = DownloadData();
            // An empty answer succeeds with no rows. Only a cancelled or rejected download fails.
            if (buffer == null || buffer.Length == 0)
            {
                // An empty object makes Read fail at once, because its Count of 0 is below the
                // index 1.
                _joMulti = (JsonObject)JsonNode.Parse("{}");
                _joMultiIndex = 1;
                LastError = (buffer == null) ? "Null data" : "";
                return buffer != null;
            }

            Utf8JsonReader Reader = new Utf8JsonReader(buffer);
            // Malformed JSON, or a top level that is not an object, throws out of this method,
            // since nothing here catches it.
            _joMulti = (JsonObject)JsonNode.Parse(ref Reader);
            // A top-level "error" property marks a server-side failure even though the download
            // worked.
            if (_joMulti.TryGetPropertyValue("error", out JsonNode jn))
            {
                LastError = (string)jn;
                return false;
            }
            _joMultiIndex = 1;
            LastError = "";
            return true;
        }

        public static bool RunCommand(R.Command c, string ParamName, string ParamData)
        {
            _wc.QueryString["c"] = ((int)c).ToString();
            // Unlike AddParameter, the value goes in unescaped. If the name is already present,
            // Add appends a second value under it.
            _wc.QueryString.Add(ParamName, ParamData);
            byte[] buffer = DownloadData();
            // Removed right after the download so it cannot leak into later commands; Remove drops
            // every value under that name, including any added earlier.
            _wc.QueryString.Remove(ParamName);
            if (buffer == null || buffer.Length == 0)
            {
                _joMulti = (JsonObject)JsonNode.Parse("{}");
                _joMultiIndex = 1;
                LastError = (buffer == null) ? "Null data" : "";
                return buffer != null;
            }

            Utf8JsonReader Reader = new Utf8JsonReader(buffer);
            _joMulti = (JsonObject)JsonNode.Parse(ref Reader);
            if (_joMulti.TryGetPropertyValue("error", out JsonNode jn))
            {
                LastError = (string)jn;
                return false;
            }
            _joMultiIndex = 1;
            LastError = "";
            return true;
        }

        public static void AddParameter(string ParamName, string ParamData)
        {
            // The value is escaped first, so "a b&c" is stored as "a%20b%26c". It stays until
            // RemoveParameter or RemoveParameters.
            _wc.QueryString.Add(ParamName, Uri.EscapeDataString(ParamData));
        }

        public static void RemoveParameters()
        {
            // Walks backwards because each removal shifts the later keys down; "u", "p" and "c"
            // are kept.
            for (int e = _wc.QueryString.Count - 1; e >= 0; e--)
                if (_wc.QueryString.AllKeys[e] != "u" && _wc.QueryString.AllKeys[e] != "p" && _wc.QueryString.AllKeys[e] != "c")
                    _wc.QueryString.Remove(_wc.QueryString.AllKeys[e]);
        }
        /// <summary>
        /// Removes all values stored under that name.
        /// </summary>
        public static void RemoveParameter(string ParamName)
        {
            _wc.QueryString.Remove(ParamName);
        }

        /// <summary>
        /// With rows "1" to "3", calls take index 1, 2 and 3, then index 4 exceeds Count 3 and
        /// returns false. A missing key, such as a gap after "2", ends reading early. A row that is
        /// not an object throws on the cast.
        /// </summary>
        public static bool Read()
        {
            if (_joMulti.Count >= _joMultiIndex)
            {
                if (_joMulti.TryGetPropertyValue((_joMultiIndex).ToString(), out JsonNode jn))
                {
                    _joMultiIndex++;
                    _jo = (JsonObject)jn;
                }
                else
                    return false;
                return true;
            }
            return false;
        }

        /// <summary>
        /// True for a missing property, a JSON null, or any value whose text is "null", including
        /// the string "null".
        /// </summary>
        public static bool IsNull(string propertyName)
        {
            if (_jo.TryGetPropertyValue(propertyName, out JsonNode jn))
            {
                if (jn != null && jn.ToString() != "null")
                    return false;
                else
                    return true;
            }
            else
                return true;
        }

        /// <summary>
        /// A missing property, a JSON null or unparsable text all give 0, so "-1" or "1.5" both
        /// read as 0.
        /// </summary>
        public static ulong GetUInt64(string propertyName)
        {
            if (_jo.TryGetPropertyValue(propertyName, out JsonNode jn))
            {
                if (jn == null)
                    return 0;
                if (UInt64.TryParse(jn.ToString(), out ulong w))
                    return w;
                return 0;
            }
            return 0;
        }

        /// <summary>
        /// Parsed with the current culture's integer rules; a JSON null becomes a null string,
        /// which fails to parse and gives 0.
        /// </summary>
        public static long GetInt64(string propertyName)
        {
            if (_jo.TryGetPropertyValue(propertyName, out JsonNode jn))
            {
                if (Int64.TryParse(jn?.ToString(), out long w))
                    return w;
                return 0;
            }
            return 0;
        }

        public static uint GetUInt32(string propertyName)
        {
            if (_jo.TryGetPropertyValue(propertyName, out JsonNode jn))
            {
                if (UInt32.TryParse(jn?.ToString(), out uint w))
                    return w;
                else
                    return 0;
            }
            else
                return 0;
        }

        public static int GetInt32(string propertyName)
        {
            if (_jo.TryGetPropertyValue(propertyName, out JsonNode jn))
            {
                if (Int32.TryParse(jn?.ToString(), out int j))
                    return j;
                else
                    return 0;
            }
            else
                return 0;
        }

        /// <summary>
        /// Only a missing property returns def; a present but unparsable value returns 0, so
        /// GetUInt16("x", 7) on "x":"abc" gives 0.
        /// </summary>
        public static UInt16 GetUInt16(string propertyName, UInt16 def)
        {
            if (_jo.TryGetPropertyValue(propertyName, out JsonNode jn))
            {
                if (UInt16.TryParse(jn?.ToString(), out ushort j))
                    return j;
                return 0;
            }
            else
                return def;
        }

        /// <summary>
        /// Like GetUInt16: def only when the property is missing, and 0 when it is present but not
        /// a valid Int16.
        /// </summary>
        public static Int16 GetInt16(string propertyName, short def = 0)
        {
            if (_jo.TryGetPropertyValue(propertyName, out JsonNode jn))
            {
                if (Int16.TryParse(jn?.ToString(), out short j))
                    return j;
                else
                    return 0;
            }
            else
                return def;
        }

        /// <summary>
        /// A missing property or JSON null gives def, but unparsable text gives 0.
        /// NumberStyles.Number allows no exponent, so "1e5" also gives 0.
        /// </summary>
        public static float GetFloat(string propertyName, float def)
        {
            if (_jo.TryGetPropertyValue(propertyName, out JsonNode jn))
            {
                if (jn == null)
                    return def;

                if (float.TryParse(jn.ToString(), NumberStyles.Number, R.USStyle, out float j))
                    return j;
                else
                    return 0;
            }
            else
                return def;
        }

        public static byte GetByte(string propertyName)
        {
            if (_jo.TryGetPropertyValue(propertyName, out JsonNode jn))
            {
                if (byte.TryParse(jn?.ToString(), out byte j))
                    return j;
                else
                    return 0;
            }
            else
                return 0;
        }

        public static sbyte GetSByte(string propertyName)
        {
            if (_jo.TryGetPropertyValue(propertyName, out JsonNode jn))
            {
                if (sbyte.TryParse(jn?.ToString(), out sbyte j))
                    return j;
                else
                    return 0;
            }
            else
                return 0;
        }

        public static decimal GetDecimal(string propertyName)
        {
            if (_jo.TryGetPropertyValue(propertyName, out JsonNode jn))
            {
                // Parsed with R.USStyle and NumberStyles.Number; any failure gives zero.
                if (decimal.TryParse(jn?.ToString(), NumberStyles.Number, R.USStyle, out decimal j))
                    return j;
                else
                    return decimal.Zero;
            }
            else
                return decimal.Zero;
        }

        /// <summary>
        /// Unparsable text gives NaN, unlike every other getter, while a missing property or JSON
        /// null gives 0.
        /// </summary>
        public static double GetDouble(string propertyName)
        {
            if (_jo.TryGetPropertyValue(propertyName, out JsonNode jn))
            {
                if (jn == null)
                    return 0;
                if (double.TryParse(jn.ToString(), NumberStyles.Number, R.USStyle, out double j))
                    return j;
                else
                    return double.NaN;
            }
            else
                return 0;
        }

        public static bool GetBoolean(string propertyName)
        {
            // True only when the text is exactly "1"; JSON true, "true" or 1.0 all read as false.
            return _jo.TryGetPropertyValue(propertyName, out JsonNode jn) && jn?.ToString() == "1";
        }

        /// <summary>
        /// A JSON string comes back without quotes, and an object or array comes back as JSON text;
        /// a missing property or null gives "".
        /// </summary>
        public static string GetString(string propertyName)
        {
            if (_jo.TryGetPropertyValue(propertyName, out JsonNode jn))
            {
                if (jn == null)
                    return "";
                else
                    return jn.ToString();
            }
            else
                return "";
        }

        public static DateTime GetDateTime(string propertyName)
        {
            if (_jo.TryGetPropertyValue(propertyName, out JsonNode jn))
            {
                // Parsed with R.USStyle, allowing extra spaces; a missing or unparsable value
                // gives DateTime.MinValue.
                if (DateTime.TryParse(jn?.ToString(), R.USStyle, DateTimeStyles.AllowWhiteSpaces, out DateTime j))
                    return j;
                else
                    return DateTime.MinValue;
            }
            else
                return DateTime.MinValue;
        }

        /// <summary>
        /// Sends the patient as form field "pat" with the extra flag imp=1, swapping in a form
        /// Content-Type only for this post and then restoring it. A numeric reply is the new ID;
        /// any other reply is shown to the user, and 0 is returned.
        /// </summary>
        public static ulong AddPatient(R.JsonPatientData jpd)
        {
            _wc.QueryString["c"] = ((int)R.Command.AddPatient).ToString();
            _wc.QueryString.Add("imp", "1");
            string tmpHeader = _wc.Headers[HttpRequestHeader.ContentType];
            _wc.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
            string s = UploadString("pat=" + JsonSerializer.Serialize(jpd));
            _wc.Headers[HttpRequestHeader.ContentType] = tmpHeader;
            _wc.QueryString.Remove("imp");
            if (UInt64.TryParse(s, out ulong ID))
                return ID;
            MessageBox.Show(s);
            return 0;
        }

        public static ulong AddPatient(R.JsonPatientData jpd, List<R.JsonScanData> jsds, List<float>[] Breaks)
        {
            // Posts the patient, its scans and the break lists as three form fields in one
            // request, without the imp flag.
            _wc.QueryString["c"] = ((int)R.Command.AddPatient2).ToString();

            string tmpHeader = _wc.Headers[HttpRequestHeader.ContentType];
            _wc.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
            string s = UploadString("pat=" + JsonSerializer.Serialize(jpd) + "&scans=" + JsonSerializer.Serialize(jsds) + "&breaks=" + JsonSerializer.Serialize(Breaks));
            _wc.Headers[HttpRequestHeader.ContentType] = tmpHeader;
            if (UInt64.TryParse(s, out ulong ID))
                return ID;
            // On failure the reply, with the patient's names and user ID, goes to Global.UploadLog
            // before it is shown.
            Global.UploadLog(s + " " + jpd.LName + ", " + jpd.FName + " " + jpd.UserID);
            MessageBox.Show(s);
            return 0;
        }

        public static ulong SaveScan(R.JsonScanData jsd, ulong PatID)
        {
            // Clears parameters left by earlier calls, keeping only "u", "p" and "c", so "i" and
            // "imp" are not added twice.
            RemoveParameters();
            _wc.QueryString["c"] = ((int)R.Command.SaveScan).ToString();
            _wc.QueryString.Add("i", PatID.ToString());
            _wc.QueryString.Add("imp", "1");
            string tmpHeader = _wc.Headers[HttpRequestHeader.ContentType];
            _wc.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
            string s = UploadString("scan=" + JsonSerializer.Serialize(jsd));
            _wc.QueryString.Remove("i");
            _wc.QueryString.Remove("imp");
            _wc.Headers[HttpRequestHeader.ContentType] = tmpHeader;
            if (UInt64.TryParse(s, out ulong ID))
                return ID;
            MessageBox.Show(s);
            return 0;
        }

        public static ulong SaveROMResult(R.JsonROMProcedureData jrpd, List<R.JsonROMTestData> jrtds, ulong PatID)
        {
            // The procedure and its test list go as the two form fields "proc" and "tests", tied
            // to the patient through query parameter "i".
            string stData = "proc="+ JsonSerializer.Serialize(jrpd) + "&tests=" + JsonSerializer.Serialize(jrtds);
            _wc.QueryString["c"] = ((int)R.Command.SaveROMResult).ToString();
            _wc.QueryString.Add("i", PatID.ToString());
            string tmpHeader = _wc.Headers[HttpRequestHeader.ContentType];
            _wc.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
            string s = UploadString(stData);
            _wc.QueryString.Remove("i");
            _wc.Headers[HttpRequestHeader.ContentType] = tmpHeader;
            if (UInt64.TryParse(s, out ulong ID))
                return ID;
            MessageBox.Show(s);
            return 0;
        }

        /// <summary>
        /// The reply is ignored, so a failed or cancelled upload returns silently; "i" and the
        /// Content-Type are restored either way.
        /// </summary>
        public static void SaveBreaks(ulong PatID, List<float>[] Breaks)
        {
            _wc.QueryString["c"] = ((int)R.Command.SaveBreaks).ToString();
            _wc.QueryString.Add("i", PatID.ToString());
            string tmpHeader = _wc.Headers[HttpRequestHeader.ContentType];
            _wc.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
            UploadString("breaks=" + JsonSerializer.Serialize(Breaks));
            _wc.QueryString.Remove("i");
            _wc.Headers[HttpRequestHeader.ContentType] = tmpHeader;
        }
    }
}
