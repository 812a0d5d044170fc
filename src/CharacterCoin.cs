	/// <summary>
	/// Saved record whose public CREDIT and SCORE fields XmlSerializer reads and writes.
	/// </summary>
	public class CharacterCoin
	{
        public int CREDIT;
        public int SCORE;
     	public CharacterCoin()
		{

		}

	}
