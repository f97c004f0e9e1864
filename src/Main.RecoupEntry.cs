/*
 * Declares a private class nested in Main with public fields only and no behavior, grouping an ID,
 * suite number, names, user ID, timestamps, warned flag and comment.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;

namespace Ralmetra
{
    public partial class Main : Form
    {
        private class RecoupEntry
        {
            public ulong patID;
            public int suite;
            public DateTime doneTime;
            public string lName;
            public string fName;
            public string userID;
            public bool warned;
            public string comment;
            public DateTime lastUpdate;
        }
    }
}
