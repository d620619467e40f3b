namespace belnofen.rgp30.RGPObject
{
	/// <summary>
	/// Result of RGPBase.Check: Result false is an error; a warning keeps Result true.
	/// </summary>
	public class RGPCheckResult
	{
		public bool Result;
		public ReasonEnum Reason;
		public bool IsWarning;
	}
}
