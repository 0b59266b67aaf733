[System.Serializable]
public class PlayerProfile {
	public Language language = Language.DE;
	public bool useEvents = true;
}

[System.Serializable]
public class Savegame {
	private static PlayerProfile profile;
	
	public static PlayerProfile GetProfile () {
		// Made on the first request; the whole run shares this one profile.
		if (profile == null) profile = new PlayerProfile();
		return profile;
	}
}
