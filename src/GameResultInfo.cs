/// <summary>
/// Holds a stage result and maps a ratio or point count onto the rank scale 1, 2, 3, 4, 5, 7, 10.
/// Higher inputs give higher ranks, and inputs below the lowest threshold give rank 1.
/// </summary>
public class GameResultInfo
{
	public TStageClearRank	Info;

	public int GreatestComboCount;
	public int ComboDamageRank;
	public int HitDamageRank;
	public int BossClearRank;
	public int RewardRank;
	public int RewardExp;
	public int RewardGold;

	public GameResultInfo() { }
	public int GetComboRank(float per)	// 보정된 확률을 사용한다.
	{
		// Each bound is strictly less-than: 0.93 gives 5, and exactly 0.98 already gives 10.
		if	   (per <	0.6f)	{	return 1;	}
		else if(per <	0.7f)	{	return 2;	}
		else if(per <	0.8f)	{	return 3;	}
		else if(per <	0.9f)	{	return 4;	}
		else if(per <	0.95f)	{	return 5;	}
		else if(per <	0.98f)	{	return 7;	}
		else					{	return 10;	}
	}	
	public int GetHitRank(float per)	// 보정된 확률을 사용한다.
	{
		if	   (per <	0.6f)	{	return 1;	}
		else if(per <	0.7f)	{	return 2;	}
		else if(per <	0.8f)	{	return 3;	}
		else if(per <	0.9f)	{	return 4;	}
		else if(per <	0.95f)	{	return 5;	}
		else if(per <	0.98f)	{	return 7;	}
		else					{	return 10;	}
	}
	public int GetRewardRank(int point)
	{
		// A point count of 6 gives 5; any value below 2, including negatives, gives 1.
		if		(point < 2)	{	return 1;	}
		else if(point < 3)	{	return 2;	}
		else if(point < 4)	{	return 3;	}
		else if(point < 5)	{	return 4;	}
		else if(point < 7)	{	return 5;	}
		else if(point < 10)	{	return 7;	}
		else				{	return 10;	}
	}
}
