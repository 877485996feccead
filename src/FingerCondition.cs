/*
 * Decides whether a touch gesture meets a list of conditions. Confirm walks the Conditions array
 * and sends each entry to one of six check delegates, chosen by the entry's Types value. It stops
 * at the first check that fails. Every check reads two samples of the same FingerInfo, chosen by
 * the From and To targets, and compares a position, distance, angle, elapsed time or direction
 * against the entry's threshold through one of the Compare overloads. The static
 * LastFailedFingerTypes is shared by all instances and holds the most recent failing type, or None
 * after a pass.
 */
using UnityEngine;
using System.Collections;


/// <summary>
/// Finger Type None
/// </summary>
public class FingerTypeNone
{
}

/// <summary>
/// Finger Condition
/// </summary>
[System.Serializable]
public class FingerCondition
{
	/// <summary>
	/// Gates every Util.DebugLog trace in this class; it never changes a result.
	/// </summary>
	public bool				DebugMessage	= false;
	/// <summary>
	/// From and To pick which sample of the FingerInfo each check reads. Max is the unset value,
	/// and Confirm refuses to run while either one still holds it.
	/// </summary>
	public FingerTarget		From			= FingerTarget.Max;
	public FingerTarget		To				= FingerTarget.Max;	
	
	/// <summary>
	/// Checked in array order. Null entries and entries whose Types is Max are skipped rather than
	/// counted as failures.
	/// </summary>
	public FingerConditionVariables[]	Conditions;
	
	/// <summary>
	/// Read only to append to the debug trace when a condition fails.
	/// </summary>
	public string	Documents				= string.Empty;

	/// <summary>
	/// Dispatch table indexed by the integer value of FingerConditionTypes, so slot order must
	/// match the enum order: 0 none, 1 distance, 2 angle, 3 time, 4 area, 5 direction.
	/// </summary>
	private	FingerCheckFunction[] FingerCheckFunctions;
	
	/// <summary>
	/// Field initializers run before this body, so DebugMessage here still holds its initializer
	/// value when these traces are tested.
	/// </summary>
	public FingerCondition()
	{
		if (DebugMessage)
			Util.DebugLog("[Awake] FingerCondition");
		
		// Each delegate is bound to this instance, so the checks read this object's From, To and
		// DebugMessage.
		FingerCheckFunctions 		= new FingerCheckFunction[6];
		FingerCheckFunctions[0] 	= new FingerCheckFunction (CheckNone);
		FingerCheckFunctions[1] 	= new FingerCheckFunction (CheckDistance);
		FingerCheckFunctions[2] 	= new FingerCheckFunction (CheckAngle);
		FingerCheckFunctions[3] 	= new FingerCheckFunction (CheckTime);
		FingerCheckFunctions[4] 	= new FingerCheckFunction (CheckArea);
		FingerCheckFunctions[5] 	= new FingerCheckFunction (CheckDirection);

		if (DebugMessage)
			Util.DebugLog("]Awake[ FingerCondition");
	}

	/// <summary>
	/// Only drops references; nothing else is released.
	/// </summary>
	~FingerCondition()
	{
		Conditions		 			= null;
		FingerCheckFunctions		= null;
	}

	/// <summary>
	/// Static, so every FingerCondition shares it, and a later Confirm on any instance overwrites
	/// it.
	/// </summary>
	public static FingerConditionTypes	LastFailedFingerTypes	= FingerConditionTypes.None;

	/// <summary>
	/// Confirm the specified fingerObject, current.
	/// </summary>
	/// <param name='fingerObject'>
	/// Finger object.
	/// </param>
	/// <param name='current'>
	/// Current.
	/// </param>
	/// <returns>
	/// Success
	/// </returns>
	public bool Confirm(FingerObject fingerObject, FingerInfo current)
	{	
		if (DebugMessage)
			Util.DebugLog("[Confirm] FingerCondition");
		
		// Both targets must be set before any check runs. A missing target fails the whole
		// confirmation without touching LastFailedFingerTypes.
		if (FingerTarget.Max == From)
		{			
			Debug.LogError("From must be any set target");
			return false;
		}
		
		if (FingerTarget.Max == To)
		{			
			Debug.LogError("From must be any set target");
			return false;
		}
		
		// An empty array has no check that can fail, so Confirm returns true and resets
		// LastFailedFingerTypes to None.
		foreach(FingerConditionVariables variables in Conditions)
		{
		if (null == variables)
		{
			if (DebugMessage)
				Util.DebugLog("[Confirm] Variable is null");
			continue;
		}		
		
		if (FingerConditionTypes.Max == variables.Types)
		{			
			if (DebugMessage)
				Util.DebugLog("[Confirm] Variable Types is not valid");
			
			continue;
		}

		// The enum value picks the delegate; for example, a Types value of 3 runs CheckTime.
		// fingerObject is passed on only so that each check can fail when it is null.
		bool Result = FingerCheckFunctions[(int)variables.Types](variables, fingerObject, current);

		if (false == Result)
		{
			if (DebugMessage)
				Util.DebugLog("]Confirm[ Confirm is failed " + Documents);
			
			// Records which kind of check failed so callers can read it after a false result;
			// later entries are not evaluated.
			LastFailedFingerTypes = variables.Types;

			return false;
		}
		}
		
		if (DebugMessage)
			Util.DebugLog("]Confirm[ FingerCondition");
		
		// Reached only when every entry that was not skipped passed.
		LastFailedFingerTypes = FingerConditionTypes.None;

		return true;
	}
	
	/// <summary>
	/// Checks the none.
	/// </summary>
	/// <returns>
	/// The none.
	/// </returns>
	/// <param name='fingerObject'>
	/// Finger object.
	/// </param>
	/// <param name='current'>
	/// Current.
	/// </param>
	bool CheckNone(FingerConditionVariables variable, FingerObject fingerObject, FingerInfo current)
	{		
		// Handles type None: it passes whatever the input.
		if (DebugMessage)
			Util.DebugLog("[CheckNone] FingerCondition");
		
		if (DebugMessage)
			Util.DebugLog("]CheckNone[ FingerCondition");

		return true;
	}
	
	/// <summary>
	/// Gets the position.
	/// </summary>
	/// <returns>
	/// The position.
	/// </returns>
	/// <param name='t'>
	/// T.
	/// </param>
	/// <param name='fingerInfo'>
	/// Finger info.
	/// </param>
	/// <param name='types'>
	/// Types.
	/// </param>
	Vector2 GetPosition(FingerTarget t, FingerInfo fingerInfo, FingerVariableTypes types)
	{		
		if (DebugMessage)
			Util.DebugLog("[GetPosition] FingerCondition");
		
		// OrderedFinger is the only target whose result depends on the side: From reads
		// FromOrderedInfo and To reads ToOrderedInfo. Any other target falls through to
		// Vector2.zero.
		switch(t)
		{
		case FingerTarget.StartFinger:
			
			if (DebugMessage)
				Util.DebugLog("]GetPosition[ StartPos " + fingerInfo.StartInfo.Pos);

			return fingerInfo.StartInfo.Pos;

		case FingerTarget.CurrentFinger:
			
			if (DebugMessage)
				Util.DebugLog("]GetPosition[ CurPos " + fingerInfo.CurInfo.Pos);

			return fingerInfo.CurInfo.Pos;

		case FingerTarget.PreFinger:
			
			if (DebugMessage)
				Util.DebugLog("]GetPosition[ PrevPos " + fingerInfo.PrevInfo.Pos);

			return fingerInfo.PrevInfo.Pos;

		case FingerTarget.OrderedFinger:
			if (FingerVariableTypes.From == types)
			{
				if (DebugMessage)
					Util.DebugLog("]GetPosition[ From Ordered Pos " + fingerInfo.FromOrderedInfo.Pos);

				return fingerInfo.FromOrderedInfo.Pos;
			}
			else
			{
				if (DebugMessage)
					Util.DebugLog("]GetPosition[ To Ordered Pos " + fingerInfo.ToOrderedInfo.Pos);
				
				return fingerInfo.ToOrderedInfo.Pos;
			}
		}
		
		if (DebugMessage)
			Util.DebugLog("]GetPosition[ FingerCondition");

		return Vector2.zero;
	}
	
	/// <summary>
	/// Fixes the area.
	/// </summary>
	/// <returns>
	/// The area.
	/// </returns>
	/// <param name='Area'>
	/// Area.
	/// </param>
	public Rect FixeArea( Rect Area )
	{
		// Treats Area as fractions of the screen and scales it to pixels. On an 800x600 screen,
		// (0.5, 0, 0.25, 1) becomes (400, 0, 200, 600).
		return new Rect(	Area.x			* Screen.width,
					  		Area.y			* Screen.height,
					  		Area.width 		* Screen.width,
					 		Area.height 	* Screen.height );
	}
	
	/// <summary>
	/// Gets the time.
	/// </summary>
	/// <returns>
	/// The time.
	/// </returns>
	/// <param name='t'>
	/// T.
	/// </param>
	/// <param name='fingerInfo'>
	/// Finger info.
	/// </param>
	/// <param name='type'>
	/// Type.
	/// </param>
	float GetTime(FingerTarget t, FingerInfo fingerInfo, FingerVariableTypes type)
	{		
		if (DebugMessage)
			Util.DebugLog("[GetTime] FingerCondition");
		
		// Follows the same target rules as GetPosition; an unmatched target gives a time of 0.
		switch(t)
		{
		case FingerTarget.StartFinger:
			
			if (DebugMessage)
				Util.DebugLog("]GetTime[ FingerCondition");

			return fingerInfo.StartInfo.Time;

		case FingerTarget.CurrentFinger:
			
			if (DebugMessage)
				Util.DebugLog("]GetTime[ FingerCondition");

			return fingerInfo.CurInfo.Time;

		case FingerTarget.PreFinger:
			
			if (DebugMessage)
				Util.DebugLog("]GetTime[ FingerCondition");

			return fingerInfo.PrevInfo.Time;

		case FingerTarget.OrderedFinger:
			
			if (DebugMessage)
				Util.DebugLog("]GetTime[ FingerCondition");

			if (FingerVariableTypes.From == type)
				return fingerInfo.FromOrderedInfo.Time;
			else
				return fingerInfo.ToOrderedInfo.Time;
		}
		
		if (DebugMessage)
			Util.DebugLog("]GetTime[ FingerCondition");

		return 0.0f;
	}
	
	/// <summary>
	/// Compare the specified option, lhs and rhs.
	/// </summary>
	/// <param name='option'>
	/// Option.
	/// </param>
	/// <param name='lhs'>
	/// Lhs.
	/// </param>
	/// <param name='rhs'>
	/// Rhs.
	/// </param>
	bool Compare(VariableCompareOption option, int lhs, int rhs)
	{
		if (DebugMessage)
			Util.DebugLog("[Compare] FingerCondition");
		
		// Any option other than Equare, Greater or Less returns false.
		switch(option)
		{
		case VariableCompareOption.Equare:
			
			if (DebugMessage)
				Util.DebugLog("]Compare[ FingerCondition");
			
			return lhs == rhs;

		case VariableCompareOption.Greater:
			
			if (DebugMessage)
				Util.DebugLog("]Compare[ FingerCondition");
			
			return lhs > rhs;
			
		case VariableCompareOption.Less:
			
			if (DebugMessage)
				Util.DebugLog("]Compare[ FingerCondition");
			
			return lhs < rhs;
		}
		
		if (DebugMessage)
			Util.DebugLog("]Compare[ FingerCondition");

		return false;
	}
	/// <summary>
	/// Compare the specified option, lhs and rhs.
	/// </summary>
	/// <param name='option'>
	/// Option.
	/// </param>
	/// <param name='lhs'>
	/// Lhs.
	/// </param>
	/// <param name='rhs'>
	/// Rhs.
	/// </param>
	bool Compare(VariableCompareOption option, float lhs, float rhs)
	{
		if (DebugMessage)
					Util.DebugLog("[Compare] FingerCondition " + option + " " + lhs + " " + rhs );
		
		switch(option)
		{
		case VariableCompareOption.Equare:
			
			if (DebugMessage)
				Util.DebugLog("]Compare[ FingerCondition");
			
			// Exact float equality with no tolerance, so Equare on a distance, angle or time
			// passes only for identical values.
			return lhs.Equals(rhs);

		case VariableCompareOption.Greater:
			
			if (DebugMessage)
				Util.DebugLog("]Compare[ FingerCondition");
			
			return lhs > rhs;
			
		case VariableCompareOption.Less:
			
			if (DebugMessage)
				Util.DebugLog("]Compare[ FingerCondition");
			
			return lhs < rhs;
		}
		
		if (DebugMessage)
			Util.DebugLog("]Compare[ FingerCondition");
		
		return false;
	}
	
	/// <summary>
	/// Compare the specified option, lhs and rhs.
	/// </summary>
	/// <param name='option'>
	/// Option.
	/// </param>
	/// <param name='lhs'>
	/// Lhs.
	/// </param>
	/// <param name='rhs'>
	/// Rhs.
	/// </param>
	bool Compare(VariableCompareOption option, Vector2 lhs, Rect rhs)
	{	
		if (DebugMessage)
					Util.DebugLog("[Compare] FingerCondition " + option + " " + lhs + " " + rhs );
		
		// A negative width or height mirrors that axis. The extent becomes positive and the
		// point's coordinate is negated, so a point at x -30 against width -50 is tested as x 30
		// against width 50. rhs.x and rhs.y are left unchanged.
		if (rhs.width < 0.0f)
		{
			rhs.width = -rhs.width;
			lhs.x = -lhs.x;
		}
		
		if (rhs.height < 0.0f)
		{
			rhs.height = -rhs.height;
			lhs.y = -lhs.y;
		}
		
		// Here the rect's x and y act as the minimum corner and its width and height as the
		// maximum corner, not as sizes. Equare means inside or on the bounds: (30, 10) against (0,
		// 0, 50, 20) passes. Greater means beyond the maximum on both axes, and Less means below
		// the minimum on both axes.
		switch(option)
		{		
		case VariableCompareOption.Equare:
			
			if (DebugMessage)
				Util.DebugLog("]Compare[ FingerCondition");


			if (DebugMessage)
				Util.DebugLog("lhs " + lhs + " rhs " + rhs);

			return (lhs.x >= rhs.x) && (lhs.x <= rhs.width) && (lhs.y >= rhs.y) && (lhs.y <= rhs.height);

		case VariableCompareOption.Greater:
			
			if (DebugMessage)
				Util.DebugLog("]Compare[ FingerCondition");
			
			return (lhs.x > rhs.width) && (lhs.y > rhs.height);
			
		case VariableCompareOption.Less:
			
			if (DebugMessage)
				Util.DebugLog("]Compare[ FingerCondition");
			
			return (lhs.x < rhs.x) && (lhs.y < rhs.y);
		}
		
		if (DebugMessage)
			Util.DebugLog("]Compare[ FingerCondition");
		
		return false;
	}
	
	/// <summary>
	/// Compare the specified option, lhs and rhs.
	/// </summary>
	/// <param name='option'>
	/// Option.
	/// </param>
	/// <param name='lhs'>
	/// Lhs.
	/// </param>
	/// <param name='rhs'>
	/// Rhs.
	/// </param>
	bool Compare(VariableCompareOption option, Vector2 lhs, Vector2 rhs, FingerDirection dir)
	{		
		if (DebugMessage)
					Util.DebugLog("[Compare] FingerCondition " + option + " " + lhs + " " + rhs );
		
		// The compare option is not read; only dir decides. Callers pass the To point as lhs and
		// the From point as rhs, so Left means the To point has a smaller x, and Up means it has a
		// larger y.
		switch(dir)
		{
		case FingerDirection.Left:
			
			if (DebugMessage)
				Util.DebugLog("]Compare[ FingerCondition");

			return	lhs.x < rhs.x;

		case FingerDirection.Right:
			
			if (DebugMessage)
				Util.DebugLog("]Compare[ FingerCondition");
			
			return	lhs.x > rhs.x;

		case FingerDirection.Up:
			
			if (DebugMessage)
				Util.DebugLog("]Compare[ FingerCondition");
			
			return	lhs.y > rhs.y;
			
		case FingerDirection.Down:
			
			if (DebugMessage)
				Util.DebugLog("]Compare[ FingerCondition");

			return	lhs.y < rhs.y;
		}
		
		if (DebugMessage)
			Util.DebugLog("]Compare[ FingerCondition");
		
		return false;
	}
	
	/// <summary>
	/// Checks the distance.
	/// </summary>
	/// <param name='variable'>
	/// Variable.
	/// </param>
	/// <param name='fingerObject'>
	/// Finger object.
	/// </param>
	/// <param name='current'>
	/// Current.
	/// </param>
	bool CheckDistance(FingerConditionVariables variable, FingerObject fingerObject, FingerInfo current)
	{
		if (DebugMessage)
			Util.DebugLog("[CheckDistance] FingerCondition");
		
		// fingerObject is only tested for null; the positions themselves come from current.
		if (null == fingerObject)
		{
			if (DebugMessage)
				Util.DebugLog("]CheckDistance[ FingerCondition");
			
			return false;
		}
		
		Vector2 fromFinger	= GetPosition(From, current, FingerVariableTypes.From);
		Vector2 toFinger	= GetPosition(To, current, FingerVariableTypes.To);
						
		// Straight-line distance between the two chosen samples, compared with variable.Distance
		// using the entry's option.
		float 	DistanceLen = Vector2.Distance(fromFinger, toFinger);

		if (DebugMessage)
			Util.DebugLog(variable.CompareOption + " " + Mathf.Abs(DistanceLen) + " " + variable.Distance );
		
		if (Compare(variable.CompareOption, Mathf.Abs(DistanceLen), variable.Distance))
		{
			if (DebugMessage)
				Util.DebugLog(fromFinger + " " + toFinger);
			
			if (DebugMessage)
				Util.DebugLog(DistanceLen + " " + variable.Distance);
			
			return true;
		}
		
		if (DebugMessage)
			Util.DebugLog("]CheckDistance[ FingerCondition");
		
		return false;
	}
	
	Vector2 ConvertPosition(Vector2 fingerPos)
	{
		Vector2	outputPos	= fingerPos;
		// Mirrors y against the screen height; with a height of 600, y 100 becomes 500.
		outputPos.y			= Screen.height - fingerPos.y;
		
		return outputPos;
	}
	
	/// <summary>
	/// Checks the angle.
	/// </summary>
	/// <param name='variable'>
	/// Variable.
	/// </param>
	/// <param name='fingerObject'>
	/// Finger object.
	/// </param>
	/// <param name='current'>
	/// Current.
	/// </param>
	bool CheckAngle(FingerConditionVariables variable, FingerObject fingerObject, FingerInfo current)
	{
		if (DebugMessage)
			Util.DebugLog("[CheckAngle] FingerCondition");
		
		if (null == fingerObject)
		{			
			if (DebugMessage)
				Util.DebugLog("]CheckAngle[ FingerCondition");

			return false;
		}
		
		Vector2 fromFinger	= GetPosition(From, current, FingerVariableTypes.From);
		Vector2 toFinger	= GetPosition(To, current, FingerVariableTypes.To);
		
		// The result of MathfEx.Vec2Angle is compared directly with variable.Angle, so the
		// threshold must be in the same units as that function.
		float 	SelectAngle = MathfEx.Vec2Angle(fromFinger, toFinger);

		if (Compare(variable.CompareOption, SelectAngle, variable.Angle))
		{
			if (DebugMessage)
				Util.DebugLog("]CheckAngle[ FingerCondition");

			return true;			
		}
		
		if (DebugMessage)
			Util.DebugLog("]CheckAngle[ FingerCondition");

		return false;
	}
	
	/// <summary>
	/// Checks the time.
	/// </summary>
	/// <param name='variable'>
	/// Variable.
	/// </param>
	/// <param name='fingerObject'>
	/// Finger object.
	/// </param>
	/// <param name='current'>
	/// Current.
	/// </param>
	bool CheckTime(FingerConditionVariables variable, FingerObject fingerObject, FingerInfo current)
	{
		if (DebugMessage)
			Util.DebugLog("[CheckTime] FingerCondition");
		
		if (null == fingerObject)
		{
			if (DebugMessage)
				Util.DebugLog("]CheckTime[ FingerCondition");
			
			return false;
		}
		
		float fromTime	= GetTime(From, current, FingerVariableTypes.From);
		float toTime	= GetTime(To, current, FingerVariableTypes.To);
		
		if (DebugMessage)
			Util.DebugLog("fromTime " + fromTime);
		
		if (DebugMessage)
			Util.DebugLog("toTime) " + toTime);
		
		// Elapsed time between the two samples. From at StartFinger time 1.0 and To at
		// CurrentFinger time 1.4 give 0.4, which passes a Greater test against Time 0.3.
		if (Compare(variable.CompareOption, toTime - fromTime, variable.Time))
		{
			if (DebugMessage)
				Util.DebugLog("]CheckTime[ FingerCondition");

			return true;			
		}
		
		if (DebugMessage)
			Util.DebugLog("]CheckTime[ FingerCondition");

		return false;		
	}
	
	/// <summary>
	/// Checks the area.
	/// </summary>
	/// <param name='variable'>
	/// Variable.
	/// </param>
	/// <param name='fingerObject'>
	/// Finger object.
	/// </param>
	/// <param name='current'>
	/// Current.
	/// </param>
	bool CheckArea(FingerConditionVariables variable, FingerObject fingerObject, FingerInfo current)
	{
		if (DebugMessage)
			Util.DebugLog("[CheckArea] FingerCondition");
		
		if (null == fingerObject)
		{
			if (DebugMessage)
				Util.DebugLog("]CheckArea[ FingerCondition");

			return false;
		}
		
		Rect FixeArea = variable.Area;
		
		// With ScaledArea set, Area is read as screen fractions and converted by FixeArea;
		// otherwise it is used as pixels.
		if (variable.ScaledArea == true)
		{
			FixeArea = this.FixeArea(variable.Area);
		}
		
		Vector2 fromFinger	= GetPosition(From, current, FingerVariableTypes.From);
		Vector2 toFinger	= GetPosition(To, current, FingerVariableTypes.To);
		
		Vector2 DiffPos		= toFinger - fromFinger;
		
		Vector2 TargetPos	= Vector2.zero;
		
		
		
		// Picks the point tested against the area: either sample, or the offset from From to To.
		// An unmatched subtype leaves the origin. For example, From (100, 100) and To (160, 90)
		// give an offset of (60, -10).
		switch( variable.areaSubType )
		{
		case AreaSubType.FromFinger:
			TargetPos	= fromFinger;
			break;
		case AreaSubType.ToFinger:
			TargetPos	= toFinger;
			break;
		case AreaSubType.Diff:
			TargetPos	= DiffPos;
			break;
		}

		if (Compare(variable.CompareOption, TargetPos, FixeArea))
		{
			if (DebugMessage)
				Util.DebugLog("]CheckArea[ FingerCondition OK");

			return true;			
		}
		else
		{
			if (DebugMessage)
				Util.DebugLog("]CheckArea[ FingerCondition Failed");

			return false;
		}
	}
	
	/// <summary>
	/// Checks the direction.
	/// </summary>
	/// <param name='variable'>
	/// Variable.
	/// </param>
	/// <param name='fingerObject'>
	/// Finger object.
	/// </param>
	/// <param name='current'>
	/// Current.
	/// </param>
	bool CheckDirection(FingerConditionVariables variable, FingerObject fingerObject, FingerInfo current)
	{
		if (DebugMessage)
			Util.DebugLog("[CheckDirection] FingerCondition");
		
		if (null == fingerObject)
		{
			if (DebugMessage)
				Util.DebugLog("]CheckDirection[ FingerCondition");

			return false;
		}
		
		Vector2 fromFinger	= GetPosition(From, current, FingerVariableTypes.From);
		Vector2 toFinger	= GetPosition(To, current, FingerVariableTypes.To);

		// Argument order matters: To is passed first, so a direction describes movement from the
		// From sample toward the To sample.
		if (Compare(variable.CompareOption, toFinger, fromFinger, variable.Direction))
		{
			if (DebugMessage)
				Util.DebugLog("]CheckDirection[ FingerCondition");
			
			return true;			
		}
		
		if (DebugMessage)
			Util.DebugLog("]CheckDirection[ FingerCondition");

		return false;
	}
}

/// <summary>
/// Finger Condition Variables
/// </summary>
[System.Serializable]
public class FingerConditionVariables {
	/// <summary>
	/// Selects the check through the dispatch table; only the fields that check reads matter.
	/// </summary>
	public FingerConditionTypes	Types				= FingerConditionTypes.None;	
	public bool					ScaledArea			= false;
	public float				Distance			= 0.0f;
	public float				Angle				= 0.0f;
	public float				Time				= 0.0f;
	public FingerDirection		Direction;	
	/// <summary>
	/// Read only by area checks; the default tests the From-to-To offset.
	/// </summary>
	public AreaSubType			areaSubType			= AreaSubType.Diff;
	/// <summary>
	/// Applied by distance, angle, time and area checks; direction checks ignore it.
	/// </summary>
	public VariableCompareOption	CompareOption	= VariableCompareOption.Greater;	
	/// <summary>
	/// Read as minimum x, minimum y, maximum x, maximum y by the rect compare, in pixels or screen
	/// fractions depending on ScaledArea.
	/// </summary>
	public Rect					Area				= new Rect(0.0f, 0.0f, 0.0f, 0.0f);
}

/// <summary>
/// Finger position information.
/// </summary>
public class FingerPosInfo
{
	public	float		Time;
	public 	Vector2		Pos		= Vector2.zero;
}

/// <summary>
/// Finger information.
/// </summary>
public class FingerInfo
{
	public	int			Index;
	
	/// <summary>
	/// The samples that GetPosition and GetTime choose between; each starts at the origin with time
	/// 0.
	/// </summary>
	public	FingerPosInfo	StartInfo	= new FingerPosInfo();
	public	FingerPosInfo	PrevInfo	= new FingerPosInfo();
	public	FingerPosInfo	CurInfo		= new FingerPosInfo();
	public	FingerPosInfo	FromOrderedInfo = new FingerPosInfo();
	public	FingerPosInfo	ToOrderedInfo	= new FingerPosInfo();
	
	public	System.Collections.ArrayList		Observe		= new System.Collections.ArrayList();
}
