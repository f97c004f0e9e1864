/*
 * Sends numbered commands to a remote records server through one shared, static web client and
 * reads back the JSON replies one row at a time. A caller first runs Init, which builds the
 * client, the progress window and the Basic Authorization header. For a query, the caller sets
 * query parameters, calls RunCommand (GET via DownloadData, with the body parsed into _joMulti),
 * then loops on Read and pulls typed values from the current row with the Get* accessors. Write
 * helpers POST form bodies holding JSON from the nested Json* classes through UploadString,
 * swapping in a form Content-Type and putting the old one back afterward. Every call shares the
 * client's query string, so a parameter left in place rides along on the next command.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Windows.Forms;

namespace Ralmetra
{
    /// <summary>
    /// All state is static and shared, so calls must not overlap: each one rewrites the "c" query
    /// value and adds and removes its own parameters on the same client.
    /// </summary>
    static class R
    {
        /// <summary>
        /// Patient record serialized by System.Text.Json with its property names as written, and
        /// sent as the "pat" form field by AddPatient, UpdatePatient and the two import overloads.
        /// </summary>
        public class JsonPatientData
        {
            public string LName { get; set; }
            public string FName { get; set; }
            public string UserID { get; set; }
            public string Email { get; set; }
            public string Listing { get; set; }
            public string Frequency { get; set; }
            public string Diagnosis { get; set; }
            public string Symptoms { get; set; }

            /// <summary>
            /// The only numeric member, so it goes out as a JSON number while every other member
            /// goes out as a JSON string or null.
            /// </summary>
            public int ReEvalFreq { get; set; }

            public string ReEvalDate { get; set; }
            public string Doctor { get; set; }
            public string Technician { get; set; }
            public string CSSP { get; set; }
        }
        /// <summary>
        /// Editable subset of a scan that UpdateScan sends as the "scan" field, with the target
        /// scan named separately by the "si" query parameter.
        /// </summary>
        public class JsonScanMetaData
        {
            public string Note {  get; set; }
            public string Listing { get; set; }
            public int Pre { get; set; }
            public string Comment { get; set; }
        }
        /// <summary>
        /// Full scan record uploaded by SaveScan, and as elements of the "scans" list by the
        /// scan-import AddPatient overload.
        /// </summary>
        public class JsonScanData
        {
            public string Comment {  get; set; }
            public string ScanDateTime { get; set; }
            public string Fossa { get; set; }
            public string BTT { get; set; }
            public int Pre {  get; set; }
            public int Pat { get; set; }
            public int Composite { get; set; }
            public string Listing { get; set; }
            public string Note { get; set; }

            public ulong ScannedBy { get; set; }
            /// <summary>
            /// Base64 text holding the scan samples; it is filled by one of the SetData overloads
            /// and not by callers directly.
            /// </summary>
            public string Data { get; set; }
            /// <summary>
            /// Buffer.BlockCopy copies the array's raw memory in row-major order at 4 bytes per
            /// float, in the machine's byte order. For example, a 2x3 array has Length 6, which
            /// gives 24 bytes and then 32 Base64 characters.
            /// </summary>
            public void SetData(float[,] scandata)
            {
                byte[] bbb = new byte[scandata.Length * 4];
                Buffer.BlockCopy(scandata, 0, bbb, 0, scandata.Length * 4);
                Data = Convert.ToBase64String(bbb);
            }
            /// <summary>
            /// For samples that are already packed as bytes; the buffer is encoded as it stands,
            /// with no size check.
            /// </summary>
            public void SetData(byte[] scandata)
            {
                Data = Convert.ToBase64String(scandata);

            }
            public int Segmental {  get; set; }
            public uint ScannerSerial {  get; set; }
        }
        /// <summary>
        /// Lower-case property names are serialized exactly as spelled; SaveROMResult sends one as
        /// "proc" and the ROM import sends a list as "procs".
        /// </summary>
        public class JsonROMProcedureData
        {
            public short procedureID { get; set; }
            public sbyte guideline { get; set; }
            public string procedureDateTime { get; set; }
            public string comment { get; set; }
        }
        /// <summary>
        /// One range-of-motion test result whose two reading arrays are sized by the constructor
        /// and serialized along with the tripple flag.
        /// </summary>
        public class JsonROMTestData
        {
            public short testID { get; set; }
            public bool tripple {  get; set; }
            public float[] part1 { get; set; }
            public float[] part2 { get; set; }
            /// <summary>
            /// With Tripple true, part1 and part2 each get three slots, otherwise one; both arrays
            /// are non-null after construction and start at 0.
            /// </summary>
            public JsonROMTestData(bool Tripple)
            {
                tripple = Tripple;
                if (tripple)
                {
                    part1 = new float[3]; 
                    part2 = new float[3]; 
                }
                else
                {
                    part1 = new float[1];
                    part2 = new float[1];
                }
            }
        }
        /// <summary>
        /// Clinic-wide settings sent whole by SaveSettings as the "settings" field; most display
        /// items come in pairs, a screen value and a matching Print value.
        /// </summary>
        public class JsonSettings
        {
            public string ClinicName { get; set; }
            public string Address1 { get; set; }
            public string Address2 { get; set; }

            public int ColorOverlay0 { get; set; }
            public int ColorOverlay1 { get; set; }
            public int ColorOverlay2 { get; set; }
            public int ColorOverlay3 { get; set; }
            public int ColorOverlay4 { get; set; }
            public int ColorOverlay5 { get; set; }
            public int ColorOverlay6 { get; set; }
            public int ColorOverlay7 { get; set; }
            public int ColorOverlay8 { get; set; }
            public int ColorOverlay9 { get; set; }
            public int ColorOverlay0Print { get; set; }
            public int ColorOverlay1Print { get; set; }
            public int ColorOverlay2Print { get; set; }
            public int ColorOverlay3Print { get; set; }
            public int ColorOverlay4Print { get; set; }
            public int ColorOverlay5Print { get; set; }
            public int ColorOverlay6Print { get; set; }
            public int ColorOverlay7Print { get; set; }
            public int ColorOverlay8Print { get; set; }
            public int ColorOverlay9Print { get; set; }
            public ushort RecoupTimes1 { get; set; }
            public ushort RecoupTimes2 { get; set; }
            public ushort RecoupTimes3 { get; set; }
            public ushort RecoupTimes4 { get; set; }

            public int ColorPattern { get; set; }
            public int ColorPre { get; set; }
            public int ColorPreWhenPost { get; set; }
            public int ColorPost { get; set; }
            public int ColorComposite { get; set; }
            public int ColorNormal { get; set; }
            public int ColorPatternPrint { get; set; }
            public int ColorPrePrint { get; set; }
            public int ColorPreWhenPostPrint { get; set; }
            public int ColorPostPrint { get; set; }
            public int ColorCompositePrint { get; set; }
            public int ColorNormalPrint { get; set; }

            public ushort RecoupSuites { get; set; }
            public int RecoupInitials { get; set; }
            public int RecoupIDs { get; set; }
            public int RecoupCheckInterval { get; set; }
            public float LineGraphWidth { get; set; }
            public float LineGraphWidthPrint { get; set; }

            public int PiercePattern { get; set; }
            public int DTLines { get; set; }
            public int Show00Bars { get; set; }
            public int CenterBarGraph { get; set; }
            public int EnglishUnits { get; set; }
            public int ScanNCM { get; set; }
            public int ScanChart { get; set; }
            public int ScanSideBySide { get; set; }
            public int DoubleEscape { get; set; }
            public int FirstNameSearch { get; set; }
            public int DistanceOnScan { get; set; }
            public int YoungbloodArea { get; set; }
            public int ScanStats { get; set; }

            public int ShowStats { get; set; }

            public decimal Relative1 { get; set; }
            public decimal Relative0 { get; set; }

            public int NCMPeakHold { get; set; }
            public int NCMTones { get; set; }

            public byte EmailDefault { get; set; }
            public string EmailServer { get; set; }
            public int EmailPort { get; set; }
            public string EmailUserName { get; set; }
            public string EmailPassword { get; set; }
            public string EmailBody { get; set; }
            public string EmailSubject { get; set; }

            public int ClipOnOverlay { get; set; }

            public int ColorDeltaDTCold0 { get; set; }
            public int ColorDeltaDTCold1 { get; set; }
            public int ColorDeltaDTCold2 { get; set; }
            public int ColorDeltaDTCold3 { get; set; }
            public int ColorDeltaDTCold4 { get; set; }

            public int ColorDeltaDTHot0 { get; set; }
            public int ColorDeltaDTHot1 { get; set; }
            public int ColorDeltaDTHot2 { get; set; }
            public int ColorDeltaDTHot3 { get; set; }
            public int ColorDeltaDTHot4 { get; set; }

            /// <summary>
            /// The Cold and Hot level thresholds pair index for index with the ColorDeltaDTCold and
            /// ColorDeltaDTHot entries above.
            /// </summary>
            public float LevelDeltaDTCold0 { get; set; }
            public float LevelDeltaDTCold1 { get; set; }
            public float LevelDeltaDTCold2 { get; set; }
            public float LevelDeltaDTCold3 { get; set; }
            public float LevelDeltaDTCold4 { get; set; }

            public float LevelDeltaDTHot0 { get; set; }
            public float LevelDeltaDTHot1 { get; set; }
            public float LevelDeltaDTHot2 { get; set; }
            public float LevelDeltaDTHot3 { get; set; }
            public float LevelDeltaDTHot4 { get; set; }

            public int DeltaDT { get; set; }
            public int DeltaDTLines { get; set; }
            public ushort ScansToShow { get; set; }
            public byte SaveMode { get; set; }
            public int HomeScreenLines { get; set; }
            public int Sound { get; set; }
            public string DisplayName { get; set; }
            public bool AutoFossa { get; set; }
            public float HighlightLow { get; set; }
            public float HighlightHigh { get; set; }
            public float DTMin { get; set; }
            public float DTMax { get; set; }
            public int HomeScreenView { get; set; }
            public int HomeScreenColumns { get; set; }
            public int HomeScreenRows { get; set; }
            public int PrintHistoryColumns { get; set; }
            public int PrintHistoryRows { get; set; }
        }

        /// <summary>
        /// The integer value of each member is what goes out in the "c" query parameter, so
        /// renumbering a member changes which server command runs.
        /// </summary>
        public enum Command
        {
            GetUser = 0,
            GetSettings = 1,
            LogUser = 2,
            GetLastRecoupUpdate = 3,
            GetRecoupData = 4,
            SearchPatients = 5,
            LoadPatient = 6,
            LoadScans = 7,
            LoadBreaks = 8,
            CheckUserIDExists = 9,
            CheckPatientExists = 10,
            AddPatient = 11,
            UpdatePatient = 12,
            UpdateEmailTouch = 13,
            GetRecoupPatient = 14,
            AddRecoup = 15,
            ClearRecoup = 16,
            TogglePrePost = 17,
            SetPattern = 18,
            UpdateScan = 19,
            GetLastScan = 20,
            UpdateRecoupSorted = 21,
            DeleteScan = 22,
            SaveScan = 23,
            CheckScanExists = 24,
            SaveBreaks = 25,
            UpdateRelative = 26,
            SaveSettings = 27,
            CheckPatientShared = 28,
            LoadScanMetaData = 29,
            MoveScan = 30,
            DeletePatient = 31,
            RemoveShare = 32,
            SharePatient = 33,
            UnSharePatient = 34,
            LoadScanner = 35,
            GetNotes = 36,
            UpdateNote = 37,
            AddNote = 38,
            GetNoteText = 39,
            DeleteNote = 40,
            GetDaily = 41,
            GetUsers = 42,
            GetDemoDate = 43,
            UpdateDemoScans = 44,
            GetUpdatedPatients = 45,
            LoadSyncScans = 46,
            UpdateCalibration = 47,
            GetSharedClinic = 48,
            RenameUser = 49,
            ImportPatient = 50,
            GetROMSettings = 51,
            SaveROMProcedures = 52,
            GetROMTests = 53,
            GetROMGuidelines = 54,
            GetXrayCS = 55,
            SaveROMResults = 56,
            LoadRomResults = 57,
            GetROMSchemaVersion = 58,
            CheckROMExists = 59,
            GetUpdatedPatientsFile = 60,
            DeleteUser = 61,
            AddUserLevel = 62,
            CheckUserExists = 63,
            ResetUserPassword = 64,
            GetLog = 65,
            GetActivityCodes = 66,
            GetDeletedPatients = 67,
            GetDeletedScans = 68,
            UnDeletePatient = 69,
            UnDeleteScan = 70,
            ImportPatientROM = 71,
            SaveImage = 72,
            LoadImage = 73,
            ListImages = 74,
            DeleteImage = 75,
            CreateCognitoUser = 76,
            GetGetTCPStatus = 77,
            GetMessageHeaders = 78,
            LoadMessage = 79,
            MarkMessageRead = 80,
            GetUnreadMessages = 81,
            SendMessage = 82,
            Load1Scan = 83,
            LoadClinics = 84,
            /// <summary>
            /// These four aliases reuse existing numbers, so for example SaveROMResult and
            /// SaveROMResults both send 56. Two aliases of the same number cannot both be case
            /// labels in one switch.
            /// </summary>
            SaveROMResult = SaveROMResults,
            AddPatient2 = ImportPatient,
            GetPatientShareCount = CheckPatientShared,
            GetClinicNameFromPatient = GetSharedClinic
        }
        /// <summary>
        /// Downloads one named media file into the local ROM media folder. The name is appended
        /// unchanged to both the URL and the local path; any failure shows the message and returns
        /// false.
        /// </summary>
        public static bool GetROMMedia(string file)
        {
            try
            {
                // Uses the shared client, so its current headers go out with this request too.
                _wc.DownloadFile(Global.ServerUrl("https://records.example/TC/ROMMedia/") + file, Global.romMediaPath + file);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Maximum bytes per Read call, which keeps the progress bar updating every 8 KiB at most.
        /// </summary>
        const int chunckSize = 8 * 1024;
        /// <summary>
        /// The single client used for all traffic. Its BaseAddress, Authorization header and
        /// QueryString persist from call to call until Init replaces it.
        /// </summary>
        static MyWebClient _wc;
        /// <summary>
        /// The current row picked by Read; every Get* accessor and IsNull reads from it, so Read
        /// must succeed before they are used.
        /// </summary>
        static JsonObject _jo;
        /// <summary>
        /// The whole parsed reply of the latest RunCommand, with rows stored under the keys "1",
        /// "2" and so on.
        /// </summary>
        static JsonObject _joMulti;
        /// <summary>
        /// Key of the next row Read will take; RunCommand resets it to 1 on success.
        /// </summary>
        static int _joMultiIndex = 0;
        /// <summary>
        /// en-US formatting, so "1.5" parses with a '.' decimal mark whatever the Windows locale
        /// is. Only GetFloat and GetDecimal use it; the other parsers use the current culture.
        /// </summary>
        public static IFormatProvider  USStyle = CultureInfo.GetCultureInfo("en-US");

        public static Progress progress;
        /// <summary>
        /// A download must run longer than this, counted per attempt, before the progress window
        /// appears.
        /// </summary>
        private static readonly TimeSpan progressDelay = TimeSpan.FromSeconds(1.0);

        /// <summary>
        /// Empty after a successful command; otherwise it holds the server's "error" value or the
        /// message of an HTTP error status.
        /// </summary>
        public static string LastError;
        /// <summary>
        /// Sends a GET to BaseAddress plus the current QueryString and returns the body in a buffer
        /// sized from Content-Length. It returns null when that header is missing or unparseable,
        /// on an HTTP error status, or when the user picks Cancel; other exceptions offer Retry and
        /// the request starts again from scratch.
        /// </summary>
        private static byte[] DownloadData(bool ProgressEnabled)
        {
            int totalBytesRead = 0;
            int bytesRead;
            DialogResult dr = DialogResult.Retry;
            _wc.ResetTimeout();
            while (dr == DialogResult.Retry)
            {
                // Taken per attempt, so the one-second progress delay starts over on each retry.
                DateTime start = DateTime.Now;
                totalBytesRead = 0;
                try
                {
                    // The empty path resolves to BaseAddress, and WebClient appends the
                    // QueryString to it.
                    using (var stream = _wc.OpenRead(""))
                    {
                        int dataLength;
                        // A reply without a usable Content-Length, such as a chunked one, yields
                        // null, which RunCommand treats as failure.
                        if (int.TryParse(_wc.ResponseHeaders["Content-Length"], out dataLength))
                        {
                            // A Content-Length of 0 gives an empty buffer: the first Read asks for
                            // 0 bytes, returns 0, the loop ends, and RunCommand then reads the
                            // reply as an empty result.
                            byte[] body = new byte[dataLength];
                            progress.pbProgress.Maximum = body.Length;
                            do
                            {
                                // Each read asks for at most the remaining bytes or 8 KiB,
                                // whichever is smaller. A 20000-byte body takes at least three
                                // reads, asking for 8192, 8192 and then 3616 bytes.
                                bytesRead = stream.Read(body, totalBytesRead, Math.Min(body.Length - totalBytesRead, chunckSize));
                                totalBytesRead += bytesRead;

                                if (progress.Visible) //once visible, progress has priority over delay so show updated progress
                                    progress.pbProgress.Value = totalBytesRead;
                                // The window appears only when the caller enabled it and the
                                // attempt has run over a second; once it is visible, the bar
                                // follows every chunk.
                                if (ProgressEnabled)
                                    if (!progress.Visible)
                                        if (DateTime.Now - start > progressDelay)
                                        {
                                            progress.Show();
                                        }
                            }
                            while (bytesRead != 0 && totalBytesRead < body.Length);

                            return body;
                        }
                        else
                            return null;
                    }
                }
                catch (Exception e)
                {
                    // An HTTP error status is reported once, with no retry. The text after "&c" in
                    // the request query is shown as the command: for "?i=42&c=6", IndexOf gives 5,
                    // plus 3 gives 8, and "6" is shown.
                    if (((e as WebException)?.Status == WebExceptionStatus.ProtocolError))
                    {
                        MessageBox.Show(((WebException)e).Message.Replace("records.example", "Ralmetra Server") + Environment.NewLine + "Command: " + ((WebException)e).Response.ResponseUri.Query.Substring(((WebException)e).Response.ResponseUri.Query.IndexOf("&c") + 3));
                        LastError = e.Message;
                        return null;
                    }

                    // A timed-out attempt raises Timeout by 10 each time it fails, but only while
                    // the value is below 100, so the increases stop once it reaches 100 or more.
                    if (((e as WebException)?.Status == WebExceptionStatus.Timeout) && _wc.Timeout < 100)
                        _wc.Timeout += 10;

                    // Retry loops back and repeats the whole request; Cancel ends the loop and the
                    // method returns null.
                    dr = MessageBox.Show("Connect Error - " + e.Message.Replace("records.example", "Ralmetra Server") + Environment.NewLine + "Retry?", "Error", MessageBoxButtons.RetryCancel, MessageBoxIcon.Error);
                }
            }
            return null;
        }

        /// <summary>
        /// POSTs Data to BaseAddress plus the QueryString and returns the reply text. It returns
        /// null on an HTTP error status or when the user cancels after a connect error.
        /// </summary>
        private static string UploadString(string Data)
        {
            DialogResult dr = DialogResult.Retry;
            _wc.ResetTimeout();

            // Snapshot of the headers before the first attempt, so each retry can put back the
            // exact Content-Type and Authorization the caller set.
            WebHeaderCollection wh = new WebHeaderCollection();
            foreach (string key in _wc.Headers.Keys)
                wh.Add(key, _wc.Headers[key]);


            string body = null;

            while (dr == DialogResult.Retry)
            {
                try
                {
                    // The same Data string is sent again on every retry.
                    body = _wc.UploadString("", Data);
                    break;
                }
                catch (Exception e)
                {
                    if (((e as WebException)?.Status == WebExceptionStatus.ProtocolError))
                    {
                        MessageBox.Show(((WebException)e).Message.Replace("records.example", "Ralmetra Server") + Environment.NewLine + "Command: " + ((WebException)e).Response.ResponseUri.Query.Substring(((WebException)e).Response.ResponseUri.Query.IndexOf("&c") + 3));
                        LastError = e.Message;
                        body = null;
                        break;
                    }
                    if (((e as WebException)?.Status == WebExceptionStatus.Timeout) && _wc.Timeout < 100)
                    {
                        _wc.Timeout += 10;
                    }
                    // Restores the snapshot before the Retry prompt, so the next attempt sends the
                    // same headers as the first.
                    _wc.Headers.Clear();
                    foreach (string key in wh.Keys)
                        _wc.Headers.Add(key, wh[key]);
                    dr = MessageBox.Show("Connect Error - " + e.Message.Replace("records.example", "Ralmetra Server") + Environment.NewLine + "Retry?", "Error", MessageBoxButtons.RetryCancel, MessageBoxIcon.Error);

                }
            }

            return body;
        }

        /// <summary>
        /// Must run before any other member. Calling it again disposes and rebuilds the progress
        /// window and the client, which drops every query parameter and header the old client held.
        /// </summary>
        public static void Init(string username, string password)
        {
            if (progress != null)
                progress.Dispose();
            progress = new Progress();

            LastError = "";
            _wc?.Dispose();
            _wc = new MyWebClient();
            _wc.BaseAddress = Global.ServerUrl("https://records.example/TC/TC25Beta1.php");
            // Builds a Basic credential from "user:password" encoded as ASCII, so any non-ASCII
            // character turns into '?' before Base64 encoding.
            string credentials = Convert.ToBase64String(Encoding.ASCII.GetBytes(username + ":" + password));
            _wc.Headers[HttpRequestHeader.Authorization] = string.Format("Basic {0}", credentials);
            _wc.QueryString.Clear();
            // Seeds "c" with -1 so the key exists from the start; commands only overwrite its
            // value, and RemoveParameters keeps it.
            _wc.QueryString.Add("c", "-1");
        }

        public static void Dispose()
        {
            progress.Dispose();
            _wc.Dispose();
        }


        /// <summary>
        /// Sets "c" to the command number, adds at most one escaped parameter for this call, runs
        /// DownloadData, then parses the reply into _joMulti. It returns true for an empty body or
        /// a JSON object with no "error" key, and false for a failed download or a server error.
        /// </summary>
        public static bool RunCommand(Command c, string ParamName = "", string ParamData = "", bool ProgressEnabled = false)//other parameters will already be in webclient querystring
        {
            _wc.QueryString["c"] = ((int)c).ToString();
            if (ParamName != "")
                _wc.QueryString.Add(ParamName, Uri.EscapeDataString(ParamData));
            byte[] response = DownloadData(ProgressEnabled);

            // The one-off parameter is removed even when the download failed, so it never carries
            // over to the next command.
            if (ParamName != "")
                _wc.QueryString.Remove(ParamName);

            if (response != null)
            {
                // An empty body becomes an empty object, so Read then returns false at once
                // because Count 0 is less than index 1.
                if (response.Length == 0)
                {
                    _joMulti = (JsonObject)JsonNode.Parse("{}");
                    _joMultiIndex = 1;
                    LastError = "";
                    return true;
                }
                
                // The body must be a JSON object. Invalid JSON throws JsonException, and a
                // top-level array fails the cast; neither is caught here, so both reach the
                // caller.
                var reader = new Utf8JsonReader(response);
                _joMulti = (JsonObject)JsonNode.Parse(ref reader);


                // A reply carrying an "error" property counts as a failure, and its value, read as
                // a string, goes into LastError.
                if (_joMulti.TryGetPropertyValue("error", out JsonNode jn))
                {
                    LastError = (string)jn;
                    return false;
                }


                _joMultiIndex = 1;
                LastError = "";
                return true;
            }
            else
                return false;
        }
        /// <summary>
        /// The parameter stays on the client for every later command until RemoveParameter or
        /// RemoveParameters removes it. Adding an existing name again joins the values with commas,
        /// as NameValueCollection.Add does.
        /// </summary>
        public static void AddParameter(string ParamName, string ParamData)//other parameters will already be in webclient querystring
        {
            _wc.QueryString.Add(ParamName, Uri.EscapeDataString(ParamData));
        }

        //leaves c alone
        public static void RemoveParameters()
        {
            // Walks backward because each Remove shifts AllKeys. With keys c, i and si, it removes
            // si, then i, and leaves c.
            for (int i = _wc.QueryString.Count - 1; i >=0; i--)
            {
                if (_wc.QueryString.AllKeys[i] != "c")
                    _wc.QueryString.Remove(_wc.QueryString.AllKeys[i]);
            }
        }
        /// <summary>
        /// Removing a name that is not present has no effect.
        /// </summary>
        public static void RemoveParameter(string ParamName)
        {
            _wc.QueryString.Remove(ParamName);
        }

        /// <summary>
        /// Moves _jo to the row whose key is the next index and returns false when no such row
        /// exists. For {"1":{…},"2":{…}}, the first two calls succeed and the third fails the check
        /// 2 &gt;= 3.
        /// </summary>
        public static bool Read()
        {
            if (_joMulti.Count >= _joMultiIndex)
            {
                // A gap in the numbering ends reading here and leaves the index unchanged; a row
                // that is not a JSON object fails the cast.
                if (_joMulti.TryGetPropertyValue(_joMultiIndex.ToString(), out JsonNode jn))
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
        /// True when the property is missing, is JSON null, or is the text "null" in any letter
        /// case, so the string "NULL" also counts as null.
        /// </summary>
        public static bool IsNull(string propertyName)
        {
            if ((_jo.TryGetPropertyValue(propertyName, out JsonNode jn))&&(jn!=null)&&(jn.ToString().ToLower()!="null"))
                return false;
            else
                return true;
        }
        /// <summary>
        /// Parses the node's text, so both the number 42 and the string "42" give 42. A missing,
        /// null, negative or fractional value gives 0; for example "-1" and "3.5" both give 0.
        /// </summary>
        public static ulong GetUInt64(string propertyName)
        {
            if (_jo.TryGetPropertyValue(propertyName, out JsonNode jn))
            {
                if (ulong.TryParse(jn?.ToString(), out ulong re))
                    return re;
                else
                    return 0;
            }
            else
                return 0;
        }
        /// <summary>
        /// Same pattern with a signed 64-bit range; missing, null, out-of-range or non-integer
        /// values give 0.
        /// </summary>
        public static long GetInt64(string propertyName)
        {
            if (_jo.TryGetPropertyValue(propertyName, out JsonNode jn))
            {
                if (long.TryParse(jn?.ToString(), out long re))
                    return re;
                else
                    return 0;
            }
            else
                return 0;
        }
        /// <summary>
        /// 32-bit unsigned version; "4294967296" or any negative value gives 0.
        /// </summary>
        public static uint GetUInt32(string propertyName)
        {
            if (_jo.TryGetPropertyValue(propertyName, out JsonNode jn))
            {
                if (uint.TryParse(jn?.ToString(), out uint re))
                    return re;
                else
                    return 0;
            }
            else
                return 0;
        }

        /// <summary>
        /// Returns the raw JsonNode so callers can walk nested arrays or objects themselves; a
        /// missing property and a JSON null both come back as null.
        /// </summary>
        public static object GetObject(string propertyName)
        {
            if (_jo.TryGetPropertyValue(propertyName, out JsonNode jn))
                return jn;
            else
                return null;
        }



        /// <summary>
        /// Values outside the int range, such as "2147483648", give 0, as do missing and null
        /// properties.
        /// </summary>
        public static int GetInt32(string propertyName)
        {
            if (_jo.TryGetPropertyValue(propertyName, out JsonNode jn))
            {
                if (int.TryParse(jn?.ToString(), out int re))
                    return re;
                else
                    return 0;
            }
            else
                return 0;
        }
        /// <summary>
        /// def is returned only when the property is absent; a present value that is null or fails
        /// to parse gives 0. For example, "70000" gives 0.
        /// </summary>
        public static ushort GetUInt16(string propertyName, ushort def)
        {
            if (_jo.TryGetPropertyValue(propertyName, out JsonNode jn))
            {
                if (ushort.TryParse(jn?.ToString(), out ushort re))
                    return re;
                else
                    return 0;
            }
            else
                return def;
        }
        /// <summary>
        /// def covers both a missing property and JSON null; text that is present but unparseable
        /// gives 0.
        /// </summary>
        public static short GetInt16(string propertyName, short def = 0)
        {
            if (_jo.TryGetPropertyValue(propertyName, out JsonNode jn))
            {

                if (jn == null)
                    return def;
                else if (short.TryParse(jn.ToString(), out short re))
                    return re;
                else
                    return 0;
            }
            else
                return def;
        }
        /// <summary>
        /// Parses with en-US NumberStyles.Number, so "1,234.5" gives 1234.5. That style allows no
        /// exponent, so "1.5E3" gives 0, while a missing property or JSON null gives def.
        /// </summary>
        public static float GetFloat(string propertyName, float def)
        {
            if (_jo.TryGetPropertyValue(propertyName, out JsonNode jn))
            {
                if (jn == null)
                    return def;
                else if (float.TryParse(jn.ToString(), System.Globalization.NumberStyles.Number, USStyle, out float re))
                    return re;
                else
                    return 0;
            }
            else
                return def;
        }
        /// <summary>
        /// Only values from 0 to 255 parse; "256" or "-1" gives 0.
        /// </summary>
        public static byte GetByte(string propertyName)
        {
            if (_jo.TryGetPropertyValue(propertyName, out JsonNode jn))
            {
                if (byte.TryParse(jn?.ToString(), out byte re))
                    return re;
                else
                    return 0;
            }
            else
                return 0;
        }

        /// <summary>
        /// Range is -128 to 127; anything else, missing or null gives 0.
        /// </summary>
        public static sbyte GetSByte(string propertyName)
        {
            if (_jo.TryGetPropertyValue(propertyName, out JsonNode jn))
            {
                if (sbyte.TryParse(jn?.ToString(), out sbyte re))
                    return re;
                else
                    return 0;
            }
            else
                return 0;
        }


        /// <summary>
        /// Uses en-US NumberStyles.Number like GetFloat but always falls back to decimal.Zero, with
        /// no default argument.
        /// </summary>
        public static decimal GetDecimal(string propertyName)
        {
            if (_jo.TryGetPropertyValue(propertyName, out JsonNode jn))
            {
                if (decimal.TryParse(jn?.ToString(), System.Globalization.NumberStyles.Number, USStyle, out decimal re))
                    return re;
                else
                    return decimal.Zero;
            }
            else
                return decimal.Zero;
        }
        /// <summary>
        /// Only the text "1" counts as true; the JSON literal true turns into "true" and therefore
        /// reads as false.
        /// </summary>
        public static bool GetBoolean(string propertyName)
        {
            if (_jo.TryGetPropertyValue(propertyName, out JsonNode jn))
                return (jn?.ToString() == "1") ? true : false;
            else
                return false;
        }
        /// <summary>
        /// Missing and null both give "". A string value comes back without quotes, while a number
        /// or object comes back as its JSON text; for example, 12 gives "12".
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
        /// <summary>
        /// Parses with the current culture and uses DateTime.MinValue to mean missing, null or
        /// unparseable.
        /// </summary>
        public static DateTime GetDateTime(string propertyName)
        {
            if (_jo.TryGetPropertyValue(propertyName, out JsonNode jn))
            {
                if (jn == null)
                    return DateTime.MinValue;
                else if (DateTime.TryParse(jn.ToString(), out DateTime re))
                    return re;
                else
                    return DateTime.MinValue;
            }
            else
                return DateTime.MinValue;
        }
        /// <summary>
        /// POSTs "UID=" plus the raw UID as a form body and ignores the reply. Any query parameters
        /// left by earlier calls are sent as well.
        /// </summary>
        public static void LogUser(string UID)
        {
            _wc.QueryString["c"] = ((int)Command.LogUser).ToString();
            // The previous Content-Type is saved so it can be put back once this form post is
            // done.
            string fc = _wc.Headers[HttpRequestHeader.ContentType];
            _wc.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
            UploadString("UID=" + UID );
            _wc.Headers[HttpRequestHeader.ContentType] = fc;
        }


        /// <summary>
        /// Creates a patient and returns the new id parsed from the reply. For any other reply, it
        /// shows the text and returns 0.
        /// </summary>
        public static ulong AddPatient(JsonPatientData jpd)
        {
            _wc.QueryString["c"] = ((int)Command.AddPatient).ToString();
            string fc = _wc.Headers[HttpRequestHeader.ContentType];
            _wc.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
            string ret = UploadString("pat=" + JsonSerializer.Serialize(jpd));
            _wc.Headers[HttpRequestHeader.ContentType] = fc;

            if (ulong.TryParse(ret, out ulong re))
                return re;
            else
            {
                MessageBox.Show(ret);
                return 0;
            }
        }

        /// <summary>
        /// The target patient comes from Global.patient.PatID in the "i" parameter, not from jpd,
        /// so that global must already point at the patient being edited.
        /// </summary>
        public static void UpdatePatient(JsonPatientData jpd)
        {
            _wc.QueryString["c"] = ((int)Command.UpdatePatient).ToString();
            _wc.QueryString.Add("i", Global.patient.PatID.ToString());
            string fc = _wc.Headers[HttpRequestHeader.ContentType];
            _wc.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
            string _ = UploadString("pat=" + JsonSerializer.Serialize(jpd));
            _wc.QueryString.Remove("i");
            _wc.Headers[HttpRequestHeader.ContentType] = fc;
        }

        /// <summary>
        /// The scan to change is named by the "si" parameter, which is removed again after the
        /// post.
        /// </summary>
        public static void UpdateScan(JsonScanMetaData jsmd, ulong scanID)
        {
            _wc.QueryString["c"] = ((int)Command.UpdateScan).ToString();
            _wc.QueryString.Add("si", scanID.ToString());
            string fc = _wc.Headers[HttpRequestHeader.ContentType];
            _wc.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
            string _ = UploadString("scan=" + JsonSerializer.Serialize(jsmd));
            _wc.QueryString.Remove("si");
            _wc.Headers[HttpRequestHeader.ContentType] = fc;
        }

        /// <summary>
        /// Clears every parameter except "c" before posting, so parameters left by earlier calls do
        /// not reach this save. It returns the new scan id, or 0 when the reply is not a number.
        /// </summary>
        public static ulong SaveScan(JsonScanData jsd, ulong PatID)
        {
            RemoveParameters();
            _wc.QueryString["c"] = ((int)Command.SaveScan).ToString();
            _wc.QueryString.Add("i", PatID.ToString());
            string fc = _wc.Headers[HttpRequestHeader.ContentType];
            _wc.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
            string ret = UploadString("scan=" + JsonSerializer.Serialize(jsd));
            _wc.QueryString.Remove("i");
            _wc.Headers[HttpRequestHeader.ContentType] = fc;
            if (ulong.TryParse(ret, out ulong re))
                return re;
            else
                return 0;
        }

        /// <summary>
        /// Posts the procedure and its tests as two form fields, "proc" and "tests", and returns
        /// the reply parsed as a signed id, or 0.
        /// </summary>
        public static long SaveROMResult(JsonROMProcedureData jrpd, List<JsonROMTestData> jrtds, ulong PatID)
        {
            string data = "proc=" + JsonSerializer.Serialize(jrpd)+"&tests="+JsonSerializer.Serialize(jrtds);
            _wc.QueryString["c"] = ((int)Command.SaveROMResults).ToString();
            _wc.QueryString.Add("i", PatID.ToString());
            string fc = _wc.Headers[HttpRequestHeader.ContentType];
            _wc.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
            string ret = UploadString(data);
            _wc.QueryString.Remove("i");
            _wc.Headers[HttpRequestHeader.ContentType] = fc;
            if (long.TryParse(ret, out long re))
                return re;
            else
                return 0;
        }


        /// <summary>
        /// Import of a patient with scans. Breaks serializes as nested arrays; for example, two
        /// lists holding 1.5, 2 and 3 give [[1.5,2],[3]]. It returns the new patient id, or shows
        /// the reply and returns 0.
        /// </summary>
        public static ulong AddPatient(JsonPatientData jpd, List<JsonScanData> jsds, List<float>[] Breaks)
        {
            _wc.QueryString["c"] = ((int)Command.ImportPatient).ToString();
            string fc = _wc.Headers[HttpRequestHeader.ContentType];
            _wc.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
            string ret = UploadString("pat=" + JsonSerializer.Serialize(jpd) + "&scans=" + JsonSerializer.Serialize(jsds) + "&breaks=" + JsonSerializer.Serialize(Breaks));
            _wc.Headers[HttpRequestHeader.ContentType] = fc;

            if (ulong.TryParse(ret, out ulong re))
                return re;
            else
            {
                MessageBox.Show(ret);
                return 0;
            }
        }

        /// <summary>
        /// ROM import. A non-numeric reply is also passed to Global.UploadLog along with the
        /// patient's name and UserID before it is shown.
        /// </summary>
        public static ulong AddPatient(JsonPatientData jpd, List<JsonROMProcedureData> jrps, List<List<JsonROMTestData>> jrtas)
        {
            _wc.QueryString["c"] = ((int)Command.ImportPatientROM).ToString();
            string fc = _wc.Headers[HttpRequestHeader.ContentType];
            _wc.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
            string ret = UploadString("pat=" + JsonSerializer.Serialize(jpd) + "&procs=" + JsonSerializer.Serialize(jrps) + "&tests=" + JsonSerializer.Serialize(jrtas));
            _wc.Headers[HttpRequestHeader.ContentType] = fc;

            if (ulong.TryParse(ret, out ulong re))
                return re;
            else
            {
                Global.UploadLog(ret + " " + jpd.LName + ", " + jpd.FName+ " " + jpd.UserID);
                MessageBox.Show(ret);
                return 0;
            }
        }

        /// <summary>
        /// Replaces the stored break lists for PatID, sent in the same nested-array form as the
        /// import, and ignores the reply.
        /// </summary>
        public static void SaveBreaks(ulong PatID, List<float>[] Breaks)
        {
            _wc.QueryString["c"] = ((int)Command.SaveBreaks).ToString();
            _wc.QueryString.Add("i", PatID.ToString());
            string fc = _wc.Headers[HttpRequestHeader.ContentType];
            _wc.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
            string _=  UploadString("breaks=" + JsonSerializer.Serialize(Breaks));
            _wc.QueryString.Remove("i");
            _wc.Headers[HttpRequestHeader.ContentType] = fc;
        }

        /// <summary>
        /// Builds the "procs" field by hand from Global.Settings.ROM_C_Ps as [procedureID,
        /// guidelineID, position] triples. Two entries give, for example, procs=[[4,1,0],[7,2,1]].
        /// </summary>
        public static void SaveROM_Procedures()
        {
            _wc.QueryString["c"] = ((int)Command.SaveROMProcedures).ToString();
            string fc = _wc.Headers[HttpRequestHeader.ContentType];
            _wc.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
            StringBuilder d = new StringBuilder("procs=[");
            // The list position j is sent as the third value, so the order of ROM_C_Ps is what
            // gets stored.
            for (short j = 0; j < Global.Settings.ROM_C_Ps.Count; j++)
            {
                d.Append(string.Format("[{0},{1},{2}]", Global.Settings.ROM_C_Ps[j].procedureID, Global.Settings.ROM_C_Ps[j].guidelineID,j));
                // Commas go only between entries, so an empty list gives "procs=[]".
                if (j < Global.Settings.ROM_C_Ps.Count - 1)
                    d.Append(",");
            }
            d.Append("]");
            string _ = UploadString(d.ToString());
            _wc.Headers[HttpRequestHeader.ContentType] = fc;
        }
        /// <summary>
        /// Sends the whole settings object at once; the reply is ignored.
        /// </summary>
        public static void SaveSettings(JsonSettings js3)
        {
            _wc.QueryString["c"] = ((int)Command.SaveSettings).ToString();
            string fc = _wc.Headers[HttpRequestHeader.ContentType];
            _wc.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
            string _ = UploadString("settings=" + JsonSerializer.Serialize(js3));
            _wc.Headers[HttpRequestHeader.ContentType] = fc;
        }
        /// <summary>
        /// The caller picks the command (AddNote or UpdateNote), which post the same fields. The
        /// note text is serialized as a JSON string, so quotes and line breaks arrive escaped. It
        /// returns the date the server replies with, or DateTime.MinValue.
        /// </summary>
        public static DateTime AddUpdateNote(Command c, string noteID, string note, string title)
        {
            _wc.QueryString["c"] = ((int)c).ToString();
            _wc.QueryString.Add("i", Global.patient.PatID.ToString());
            _wc.QueryString.Add("ni", noteID);
            _wc.QueryString.Add("title", Uri.EscapeDataString(title));
            // Local time at the moment of sending, in a 24-hour format, travels in "d".
            _wc.QueryString.Add("d", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            string fc = _wc.Headers[HttpRequestHeader.ContentType];
            _wc.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
            string ret = UploadString("note=" + JsonSerializer.Serialize(note));
            _wc.QueryString.Remove("i");
            _wc.QueryString.Remove("ni");
            _wc.QueryString.Remove("title");
            _wc.QueryString.Remove("d");
            _wc.Headers[HttpRequestHeader.ContentType] = fc;
            if (DateTime.TryParse(ret, out DateTime re))
                return re;
            else
                return DateTime.MinValue;
        }

        /// <summary>
        /// Encodes the image as PNG, sends it Base64 encoded in the "img" field through
        /// UploadValues, and returns the new image id. Unlike the UploadString path, it offers no
        /// retry: exceptions go to the caller once the finally block has removed the parameters.
        /// </summary>
        public static ulong SaveImage(Image img, ulong PatID, string Name)
        {
            _wc.QueryString["c"] = ((int)Command.SaveImage).ToString();
            _wc.QueryString.Add("i", PatID.ToString());         
            _wc.QueryString.Add("dt", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            _wc.QueryString.Add("n", Name);


            string ret;
            try
            {
                MemoryStream ms = new MemoryStream();
                img.Save(ms, ImageFormat.Png);
                byte[] bb = _wc.UploadValues("", new System.Collections.Specialized.NameValueCollection
                    {
                        { "img", Convert.ToBase64String(ms.ToArray()) }
                    });
                ret = Encoding.Default.GetString(bb);
            }
            finally
            {
                // Runs even when encoding or upload throws, so "i", "dt" and "n" never carry over
                // to the next command.
                _wc.QueryString.Remove("i");
                _wc.QueryString.Remove("dt");
                _wc.QueryString.Remove("n");
            }
            // A reply that is not a number is shown to the user and 0 is returned.
            if (ulong.TryParse(ret, out ulong re))
                return re;
            else
            {
                MessageBox.Show(ret);
                return 0;
            }
        }

        /// <summary>
        /// Downloads one image by id with no retry and no progress window, so network errors reach
        /// the caller; "imgID" is removed either way.
        /// </summary>
        public static Image GetImage(ulong ImageID)
        {
            _wc.QueryString["c"] = ((int)Command.LoadImage).ToString();
            _wc.QueryString.Add("imgID", ImageID.ToString());
            Image ret;
            try
            {
                byte[] bb = _wc.DownloadData("");
                // The stream is not closed because an Image made by Image.FromStream needs its
                // source stream to stay open for as long as the image is used.
                MemoryStream mms = new MemoryStream(bb);
                ret = Image.FromStream(mms);
            }
            finally
            {
                _wc.QueryString.Remove("imgID");
            }
            return ret;
        }

    }
}
