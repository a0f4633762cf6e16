using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class JobTests
{
	[Fact]
	public void LevelInstructionShowsItsText ()
	{
		Engine.scenes.Add (("Instruction", () => {
			LevelInstruction instruction = new GameObject ("Intro").AddComponent<LevelInstruction> ();
			instruction.instructionC = "Eat the carrot";
			instruction.levelText = new GameObject ("Text").AddComponent<Text> ();
		}));
		Engine.Reset ("Instruction");
		Engine.Frame (0.1f);
		Assert.Equal ("Eat the carrot", GameObject.Find ("Text").GetComponent<Text> ().text);
	}
}
