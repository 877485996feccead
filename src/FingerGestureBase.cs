/*
 * Signature for a gesture condition test that returns whether the finger input passes.
 */
using UnityEngine;
using Mono.Data.Sqlite;

public delegate bool FingerCheckFunction(FingerConditionVariables variable, FingerObject fingerObject, FingerInfo current);
