using System;
using System.Collections.Generic;

namespace Ralmetra
{
	/// <summary>
	/// A range-of-motion procedure (rom_p_d).
	/// </summary>
	public class ROM_P_D
	{
		public short procedureID;
		public string procedureName;
		public string procedureDescription;
	}

	/// <summary>
	/// A range-of-motion test (rom_t_d): its texts and media for the neutral position and the two
	/// parts, and the device axes it reads.
	/// </summary>
	public class ROM_T_D
	{
		public short testID;
		public string testName;
		public string testDescription;
		public string testAbv;
		public byte a_Axis;
		public byte b_Axis;
		public string neutralName;
		public string neutralText;
		public string neutralImgURL;
		public string neutralAudioURL;
		public string part1Name;
		public string part1Text;
		public string part1ImgURL;
		public string part1AudioURL;
		public string part2Name;
		public string part2Text;
		public string part2ImgURL;
		public string part2AudioURL;
		public string chartImgURL;
	}

	/// <summary>
	/// One test of a procedure, in orderNo order (rom_p_t).
	/// </summary>
	public class ROM_P_T
	{
		public short procedureID;
		public short testID;
		public sbyte orderNo;
	}

	/// <summary>
	/// A guideline that the normal values come from (rom_g).
	/// </summary>
	public class ROM_G
	{
		public sbyte guidelineID;
		public string guidelineName;
		public string details;
	}

	/// <summary>
	/// Normal values of a test's two parts under one guideline (rom_t_n).
	/// </summary>
	public class ROM_T_N
	{
		public short testID;
		public sbyte guidelineID;
		public byte part1;
		public byte part2;
	}

	/// <summary>
	/// A procedure with the guideline the clinic chose for it (rom_c_p).
	/// </summary>
	public class ROM_C_P
	{
		public short procedureID;
		public sbyte guidelineID;

		/// <summary>
		/// Guideline name and procedure name, as the procedure lists in Setup show them.
		/// </summary>
		public string ProcedureName()
		{
			return Global.Settings.ROM_Gs[guidelineID].guidelineName + " " + Global.Settings.ROM_P_Ds[procedureID].procedureName;
		}

		public override string ToString()
		{
			return ProcedureName();
		}
	}

	/// <summary>
	/// One performed procedure of a patient and the results of its tests.
	/// </summary>
	public class ROMProcedureResult
	{
		public long procedureResultsID;
		public bool tripple;
		public DateTime procedureDateTime;
		public short procedureID;
		public sbyte guidelineID;
		public string comment;
		public List<ROMTestResult> testResults = new List<ROMTestResult>();

		/// <summary>
		/// Uploads the procedure and its test results for the current patient. Returns the new
		/// procedure result ID from the server, or 0 when the server did not give one. In Screening
		/// mode they go into the local rom_p_r (marked local, for the sync to upload) and rom_t_r
		/// tables instead, and the local ID is returned.
		/// </summary>
		public long Save()
		{
			if (Global.Screening)
			{
				DBHelper.SQLite.CommandText = "INSERT INTO rom_p_r (patID, procedureID, guidelineID, procedureDateTime, comment, local) VALUES (@patID, @procedureID, @guidelineID, @procedureDateTime, @comment, 1)";
				DBHelper.SQLite.ParametersClear();
				DBHelper.SQLite.ParametersAddWithValue("patID", Global.patient.PatID);
				DBHelper.SQLite.ParametersAddWithValue("procedureID", procedureID);
				DBHelper.SQLite.ParametersAddWithValue("guidelineID", guidelineID);
				DBHelper.SQLite.ParametersAddWithValue("procedureDateTime", procedureDateTime.ToString("yyyy-MM-dd HH:mm:ss"));
				DBHelper.SQLite.ParametersAddWithValue("comment", comment ?? "");
				DBHelper.SQLite.ExecuteNonQuery();
				long id = (long)DBHelper.SQLite.GetLastInsert();
				for (int i = 0; i < testResults.Count; i++)
				{
					// Only a triple test has the b and c attempts; otherwise they stay NULL.
					DBHelper.SQLite.CommandText = "INSERT INTO rom_t_r (testID, rom_p_rID, tripple, part1a, part2a, part1b, part2b, part1c, part2c) VALUES (@testID, @rom_p_rID, @tripple, @part1a, @part2a, @part1b, @part2b, @part1c, @part2c)";
					DBHelper.SQLite.ParametersClear();
					DBHelper.SQLite.ParametersAddWithValue("testID", testResults[i].testID);
					DBHelper.SQLite.ParametersAddWithValue("rom_p_rID", id);
					DBHelper.SQLite.ParametersAddWithValue("tripple", testResults[i].tripple ? 1 : 0);
					string[] names = { "a", "b", "c" };
					for (int k = 0; k < 3; k++)
					{
						bool has = k < testResults[i].data.GetLength(1);
						DBHelper.SQLite.ParametersAddWithValue("part1" + names[k], has ? (object)testResults[i].data[0, k] : DBNull.Value);
						DBHelper.SQLite.ParametersAddWithValue("part2" + names[k], has ? (object)testResults[i].data[1, k] : DBNull.Value);
					}
					DBHelper.SQLite.ExecuteNonQuery();
				}
				DBHelper.SQLite.ParametersClear();
				return id;
			}
			R.JsonROMProcedureData jrpd = new R.JsonROMProcedureData()
			{
				procedureID = procedureID,
				guideline = guidelineID,
				procedureDateTime = procedureDateTime.ToString("yyyy-MM-dd HH:mm:ss"),
				comment = comment
			};
			List<R.JsonROMTestData> jrtds = new List<R.JsonROMTestData>();
			for (int i = 0; i < testResults.Count; i++)
			{
				R.JsonROMTestData jtd = new R.JsonROMTestData(testResults[i].tripple)
				{
					testID = testResults[i].testID
				};
				for (int k = 0; k < jtd.part1.Length; k++)
				{
					jtd.part1[k] = testResults[i].data[0, k];
					jtd.part2[k] = testResults[i].data[1, k];
				}
				jrtds.Add(jtd);
			}
			return R.SaveROMResult(jrpd, jrtds, Global.patient.PatID);
		}
	}

	/// <summary>
	/// The result of one test: data[part, attempt], with three attempts per part for a tripple
	/// test and one otherwise.
	/// </summary>
	public class ROMTestResult
	{
		public long procedureResultsID;
		public long testResultID;
		public short testID;
		public bool tripple;
		public float[,] data;

		public ROMTestResult(bool tripple)
		{
			this.tripple = tripple;
			data = new float[2, tripple ? 3 : 1];
		}

		/// <summary>
		/// The average of the attempts of part 0 or 1.
		/// </summary>
		public float Result(int part)
		{
			float sum = 0;
			for (int i = 0; i < data.GetLength(1); i++)
			{
				sum += data[part, i];
			}
			return sum / data.GetLength(1);
		}
	}
}
