/*
 * Load test for ZDatabase. Each frame it writes a batch of 50 keyed string records until the
 * counter passes 100000. It then times reading the first, middle and last records and shows the
 * results through OnGUI. The add time runs from Start across all frames, so it includes frame time
 * as well as writes.
 */
using System;
using System.Diagnostics;
using System.Text;
using UnityEngine;

public class MaxRecordTest :  MonoBehaviour
{
	private const string FieldNamePrefix = "Record_{0}";
	private const string RecordText = "This is record {0}";
	private const string GuiAddMsg = "Record Count: {0}";

	private const int MaxRecords = 100000;
	private const int NumRecordsToAdd = 50;

	private readonly Stopwatch watch = new Stopwatch();
	private readonly Rect GuiMsgRect = new Rect(0, 0, 400, 500);

	private int RecordCounter;
	private bool IsFinished;

	private string GuiMsg = string.Empty;

	/// <summary>
	///  Start the timer.
	/// </summary>
	void Start ()
	{
		watch.Start();
	}

	/// <summary>
	///  Add our records.
	/// </summary>
	void Update ()
	{
		AddRecords();
	}

	/// <summary>
	///  Adds a batch of records per call, then times reading records back.
	/// </summary>
	private void AddRecords ()
	{
		if (IsFinished)
		{
			return;
		}

		// The while acts as an if: one batch runs, then the method returns until the next frame.
		// After 2000 batches the counter is 100000, which still passes, so one more batch ends at
		// 100050.
		while (RecordCounter <= MaxRecords)
		{
			for (int i = 0; i < NumRecordsToAdd; i++)
			{
				RecordCounter++;
				ZDatabase.instance.Write(string.Format(FieldNamePrefix, RecordCounter.ToString().Trim()), string.Format(RecordText, RecordCounter));
			}

			GuiMsg = string.Format(GuiAddMsg, RecordCounter);
			return;
		}

		// IsFinished makes every later call return at once, so the read timings run only once.
		IsFinished = true;

		watch.Stop();

		StringBuilder sb = new StringBuilder();
		sb.AppendFormat("Adding Record Time: {0} ms\r\n", watch.ElapsedMilliseconds);

		watch.Reset();
		watch.Start();
		string s = ZDatabase.instance.ReadString(string.Format(FieldNamePrefix, "1"));
		watch.Stop();
		sb.AppendFormat("Reading First Record: {0}ms\r\n", watch.ElapsedMilliseconds);

		watch.Reset();
		watch.Start();
		// With 100050 records, the middle key is Record_50025.
		s = ZDatabase.instance.ReadString(string.Format(FieldNamePrefix, (RecordCounter/2).ToString().Trim()));
		watch.Stop();
		sb.AppendFormat("Reading Middle Record: {0}ms\r\n", watch.ElapsedMilliseconds);

		watch.Reset();
		watch.Start();
		s = ZDatabase.instance.ReadString(string.Format(FieldNamePrefix, RecordCounter.ToString().Trim()));
		watch.Stop();
		sb.AppendFormat("Reading Final Record '{0}':  {1}ms", RecordCounter, watch.ElapsedMilliseconds);

		GuiMsg = sb.ToString();
	}

	private void OnGUI()
	{
		if (!string.IsNullOrEmpty(GuiMsg))
			GUI.Label(GuiMsgRect, GuiMsg);
	}
}
