/*
 * Checks the DataManager data structs against JSON shaped like server replies. Each test builds a
 * struct from reply text, reads its fields, and compares what build or buildUserTracking gives
 * with an exact JSON string, so both key names and key order are part of what is checked. Record
 * and User build the shared sample: a user with id 7 who owns one score record.
 */
using DataManager;
using Xunit;

/// <summary>The JSON the server calls rest on: what the data structs build, and what they make of a reply.</summary>
public class DataStructTests
{
	/// <summary>
	/// One score record of user 7; the HighScore and UserInfo asserts below read its score, level,
	/// daily count and date.
	/// </summary>
	const string Record = "{\"id\":1,\"user_id\":7,\"score\":90,\"modeid\":0,\"level_id\":3,\"total_play\":4,\"daily_play\":1,\"last_date_play\":\"2026-12-18\"}";

	/// <summary>
	/// Puts the given records, joined exactly as passed, into the user's ownHighscore array; an
	/// empty string gives an empty array, which UserInfo turns into null highScores.
	/// </summary>
	static string User(string records)
	{
		return "{\"id\":7,\"device_id\":\"d\",\"username\":\"Ann\",\"password\":\"p\",\"email\":\"e\",\"social_id\":3,\"ownHighscore\":[" + records + "]}";
	}

	[Fact]
	public void UserInfo_ReadsTheUserAndItsOwnHighScores_AndBuildsWhatCreateUserPosts()
	{
		UserInfo user = new UserInfo(User(Record));
		Assert.Equal(7, user.ID);
		Assert.Equal("Ann", user.UserName);
		Assert.Equal(3, user.SocialID);
		Assert.Equal(90, Assert.Single(user.highScores).Score);
		Assert.Equal("2026-12-18", user.highScores[0].LastDatePlay);
		Assert.Null(new UserInfo(User("")).highScores);
		// build leaves out id and ownHighscore, so only the fields the create-user call posts
		// remain, in this order.
		Assert.Equal("{\"device_id\":\"d\",\"username\":\"Ann\",\"password\":\"p\",\"email\":\"e\",\"social_id\":3}", user.build().ToString());
	}

	[Fact]
	public void TopHighScore_ReadsAnArrayOfUsers_AndKeepsNothingFromAnythingElse()
	{
		TopHighScore top = new TopHighScore();
		top.parse("[" + User(Record) + "]");
		Assert.Equal("Ann", Assert.Single(top.GetUserInfos).UserName);
		TopHighScore other = new TopHighScore();
		// An object and then text that is not JSON are parsed in turn, and afterwards no list may
		// be left.
		other.parse(User(Record));
		other.parse("not json");
		Assert.Null(other.GetUserInfos);
	}

	[Fact]
	public void AppConfigAndAds_ReadTheArraysTheServerGives_AndIgnoreAnObject()
	{
		const string Config = "{\"id\":1,\"version_no\":\"200\",\"admobbannerkey\":\"b\",\"admobfullscreenkey\":\"f\",\"revmobkey\":\"r\",\"startappappkey\":\"a\",\"startappdevkey\":\"d\"}";
		AppConfig config = new AppConfig("[" + Config + "]");
		Assert.Equal("200", config.VersionNo);
		Assert.Equal("f", config.AdmobFullScreenKey);
		Assert.Equal("d", config.StartAppDevKey);
		// parse also accepts the bare object, while the constructor needs the array around it, as
		// the null VersionNo below shows.
		config.parse(new JSONObject(Config));
		Assert.Equal("200", config.VersionNo);
		Assert.Equal("d", config.StartAppDevKey);
		Assert.Null(new AppConfig("{\"version_no\":\"200\"}").VersionNo);

		Ads ads = new Ads();
		ads.parse("{\"banner_type\":3}");
		Assert.Equal(-1, ads.BannerType);
		ads.parse("[{\"id\":1,\"banner_type\":3,\"fullscreen_type\":1,\"link_type\":2,\"popup_type\":0}]");
		Assert.Equal(3, ads.BannerType);
		Assert.Equal(1, ads.FullscreenType);
		Assert.Equal(2, ads.LinkType);
		// The built JSON drops id and keeps the four type fields in this order.
		Assert.Equal("{\"banner_type\":3,\"fullscreen_type\":1,\"link_type\":2,\"popup_type\":0}", ads.build().ToString());
	}

	[Fact]
	public void RefreshToken_ReadsTheToken_AndAMalformedReplyLeavesItEmpty()
	{
		Assert.Equal("t", new RefreshToken("{\"id\":1,\"device_id\":\"d\",\"refresh_token\":\"t\",\"expires\":\"x\"}").Token);
		Assert.Null(new RefreshToken("<html>").Token);
	}

	[Fact]
	public void HighScore_BuildsTheScoreAndTheTracking_AndReadsARecord()
	{
		DataManager.HighScore score = new DataManager.HighScore(7, 90, 0, 3, 4);
		Assert.Equal("{\"user_id\":7,\"score\":90,\"modeid\":0,\"level_id\":3,\"total_play\":4}", score.build().ToString());
		// The tracking JSON has no score or level, but the total, the daily count and the date
		// given here.
		score.UpdateUserTracking(7, 0, 5, 2, "2026-12-18");
		Assert.Equal("{\"user_id\":7,\"modeid\":0,\"total_play\":5,\"daily_play\":2,\"last_date_play\":\"2026-12-18\"}", score.buildUserTracking().ToString());
		DataManager.HighScore read = new DataManager.HighScore(Record);
		Assert.Equal(90, read.Score);
		Assert.Equal(3, read.LevelID);
		Assert.Equal(1, read.DailyPlay);
	}
}
