/*
 * Reports an achievement at 100 percent progress, using the enum member's name as its id, with a
 * callback that does nothing.
 */
using UnityEngine;

public class AchievementManager
{
	public void SumbitAchievement(AchievementName achievement)
	{
		Social.ReportProgress(achievement.ToString(), 100.0, success => { });
	}
}
