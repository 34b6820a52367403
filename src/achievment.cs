using UnityEngine;

/// <summary>
/// The kinds of goal; each name is a case of achievmentChecking's switches.
/// </summary>
public enum achievmentType {
	jump, record, score, pickUp, rightLeft, rightLeftFreezeTime, rightLeftMagicTime, upDown,
	nearMiss, nearMissGrim, nearMissHazzard, GoBack, GoBackFreezeTime, GoBackMagicTime, death,
	scoreMagnet, scoreBroomstick, scoreBackwardGrim, useHeadStart, useMagic, coinSpend, kookSpend,
	kookSpendForRes, sendGrimBack, dontStop
}

/// <summary>
/// One goal: its type, the target count of that type (other counts left at 0), whether it must be
/// met in one run, and the rewards the third goal of a batch gives. achievmentChecking also uses it
/// to hold the stored and this run's counts.
/// </summary>
public class achievment : ScriptableObject {

	public achievmentType type;
	public bool inOneRun;
	public bool done;
	public string message;
	public int howmuchToGo;

	public int jumpCount;
	public int record;
	public int score;
	public int collectCount;
	public int freezeCollectCount;
	public int bubbleCollectCount;
	public int magnetCollectCount;
	public int wheelchairCollectCount;
	public int megaCoinCollectCount;
	public int sweeperCollectCount;
	public int kookCollectCount;
	public int rightLeftCount;
	public int rightLeftCountInFreeze;
	public int rightLeftCountInMagic;
	public int upDownCount;
	public int nearMissCount;
	public int nearMissGrimCount;
	public int nearMissHazzardCount;
	public int goBackSector;
	public int goBackSectorFreezeTime;
	public int goBackSectorMagicTime;
	public int scoreMagnet;
	public int scoreBroomstick;
	public int scoreBackwardGrim;
	public int deathCount;
	public int dontstopSector;
	public int useHeadStartCount;
	public int useMagicCount;
	public int coinSpendCount;
	public int kookSpendCount;
	public int kookSpendForRes;
	public int sendGrimBackCount;

	// Rewards: rewardTypeNumber is how many of the flags below are set.
	public int rewardTypeNumber;
	public bool coinReward1;
	public bool coinReward2;
	public bool coinReward3;
	public int coinRewardNumber1;
	public int coinRewardNumber2;
	public int coinRewardNumber3;
	public string coinRewardMessage1;
	public string coinRewardMessage2;
	public string coinRewardMessage3;
	public bool kookReward;
	public int kookRewardNumber;
	public string kookRewardMessage;
	public bool freezeReward;
	public int freezeRewardNumber;
	public string freezeRewardMessage;
	public bool headStartReward;
	public int headStartRewardNumber;
	public string headStartRewardMessage;
	public bool deletGrimReward;
	public bool doubleScoreReward;
	public bool doubleCoinReward;
	public bool resurrectImmediatelyReward;
}
