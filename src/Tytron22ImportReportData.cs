namespace Ralmetra
{
    /// <summary>
    /// The patient the legacy 2.2 import is working on, passed with each progress report.
    /// </summary>
    public class Tytron22ImportReportData
    {
        public string LName { get; set; }
        public string FName { get; set; }
        public string UserID { get; set; }

        public Tytron22ImportReportData(string lName, string fName, string userID)
        {
            LName = lName;
            FName = fName;
            UserID = userID;
        }

        /// <summary>
        /// "First Last", with ": UserID" added when there is a user ID, like PatientClass.FullName.
        /// </summary>
        public string FullName()
        {
            if (UserID == "")
                return FName + " " + LName;
            else
                return FName + " " + LName + ": " + UserID;
        }
    }
}
