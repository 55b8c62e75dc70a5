using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Each job through the example's scenes, one test at a time, since the engine's state is static.
/// </summary>
public class JobTests
{
	static bool Shown(string name)
	{
		return GameObject.All.Single(o => o.name == name).activeSelf;
	}

	[Fact]
	public void MenuButtonsLoadTheirLevels()
	{
		Program.Load("Menu");
		Program.Run("button Fart Fight Single Player");
		Assert.Equal(0, PlayerPrefs.GetInt("DoublePLayer", -1));
		Assert.Equal("Fart Fight", Application.loadedLevelName);
		Program.Load("Menu");
		Program.Run("button Fart Fight Double");
		Assert.Equal(1, PlayerPrefs.GetInt("DoublePLayer", -1));
		Program.Load("Menu");
		Program.Run("button Fart Machine");
		Assert.Equal("Fart Machine", Application.loadedLevelName);
		Assert.NotNull(GameObject.All.Single(o => o.name == "Fart Machine").GetComponent<Fart_Machin>());
	}
}
