/*
 * Each frame scales and clamps the numbers FirewoodHandlerTU writes, then prints the log count,
 * the pay with a dollar sign, and the fill percentage to two decimals. Each shadow text copies its
 * value text before that text is rewritten, so it shows the previous frame's string.
 */
using UnityEngine;
using BetterLogs;
using UnityEngine.UI;



namespace BetterLogs
{
	public class LogsUIBehaviorTU : MonoBehaviour
	{
		public UnityEngine.UI.Text Value1;
		public UnityEngine.UI.Text Value1s;
		public UnityEngine.UI.Text Value2;
		public UnityEngine.UI.Text Value2s;
		public UnityEngine.UI.Text Value3;
		public UnityEngine.UI.Text Value3s;
		public float LogsInTrailer;
		public float Value;
		public float FilledPercentage;
		public UnityEngine.UI.Button buttonlogs;



		void Update()
		{
			
			// Divides the raw count by ten, e.g. 850 becomes 85.
			LogsInTrailer /= 10;

			LogsInTrailer = Mathf.Clamp(LogsInTrailer, 0, 9999); // mod clamp
			Value = Mathf.Clamp(Value, 0, 9999); // mod clamp
			FilledPercentage = Mathf.Clamp(FilledPercentage, 0f, 100f);

			if (Value1s != null && Value1 != null)
			{
				Value1s.text = Value1.text;
			}
			if (Value2s != null && Value2 != null)
			{
				Value2s.text = Value2.text;
			}
			if (Value3s != null && Value3 != null)
			{
				Value3s.text = Value3.text;
			}
			if (Value1 != null)
			{
				Value1.text = LogsInTrailer.ToString("");
			}
			if (Value2 != null)
			{
				Value2.text = (Value.ToString() + "$");
			}
			if (Value3 != null)
			{
				Value3.text = FilledPercentage.ToString("F2");
			}


		}
	}
}
