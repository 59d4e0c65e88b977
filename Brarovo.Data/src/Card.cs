namespace Brarovo.Data
{
	/// <summary>
	/// A magnetic card, by the text of its track.
	/// </summary>
	public class Card
	{
		private string slip;

		public Card()
		{
		}

		public string Slip
		{
			get { return slip; }
			set { slip = value; }
		}
	}
}
