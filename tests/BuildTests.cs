/*
 * Xunit tests that check LevelInformation.switchLevel turns a level's text into int arrays in
 * order, with rows split by semicolons and numbers by commas, both before and after init. They
 * also check that a TouchLogic subclass gets one message per touch phase, with currTouch at that
 * touch's index.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class BuildTests
{
	[Fact]
	public void SwitchLevelReadsTheCellsInOrderOnAFreshInstanceAndAfterInit()
	{
		Player.Start();
		LevelInformation levels = new GameObject("levels").AddComponent<LevelInformation>();
		levels.GameAsset = new TextAsset("<Levels><K1>2,3,0;4,5,1;6,7,2</K1><E7>8,9,0;10,11,4</E7></Levels>");
		levels.switchLevel("E7");
		Assert.Equal(new[] { new[] { 8, 9, 0 }, new[] { 10, 11, 4 } }, levels.levelArrayValues);
		levels.init();
		levels.switchLevel("K1");
		Assert.Equal(new[] { new[] { 2, 3, 0 }, new[] { 4, 5, 1 }, new[] { 6, 7, 2 } }, levels.levelArrayValues);
	}

	public class TouchRecorder : TouchLogic
	{
		public List<string> messages = new List<string>();
		/// <summary>
		/// Each handler logs its phase with currTouch, so the expected list checks both the order
		/// and the indexes 0 to 3.
		/// </summary>
		void OnTouchBegan() { messages.Add("began " + currTouch); }
		void OnTouchMovedAnyWhere() { messages.Add("moved " + currTouch); }
		void OnTouchStayedAnyWhere() { messages.Add("stayed " + currTouch); }
		void OnTouchEnded() { messages.Add("ended " + currTouch); }
	}

	[Fact]
	public void TouchLogicSendsEachTouchsPhaseWithCurrTouchSet()
	{
		Engine.builders["touch"] = () => new GameObject("finger").AddComponent<TouchRecorder>();
		Engine.Load("touch");
		foreach (TouchPhase phase in new[] { TouchPhase.Began, TouchPhase.Moved, TouchPhase.Stationary, TouchPhase.Ended })
		{
			Input.touches.Add(new Touch { phase = phase });
		}
		Engine.Frame();
		// Input.touches is static, so clearing it keeps these touches out of later frames and
		// tests.
		Input.touches.Clear();
		Assert.Equal(new[] { "began 0", "moved 1", "stayed 2", "ended 3" }, Player.Find("finger").GetComponent<TouchRecorder>().messages);
	}
}
