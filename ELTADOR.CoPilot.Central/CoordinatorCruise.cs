namespace ELTADOR.CoPilot.Central
{
	/// <summary>
	/// Coordinator the builder creates and keeps as Builder.Cruise; nothing calls a member of it.
	/// </summary>
	public class CoordinatorCruise
	{
		public CoordinatorCruise()
		{
		}
	}
}
