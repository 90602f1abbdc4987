/*
 * Declares callback delegate types that each pass a target GameObject alongside collision,
 * trigger, drag, hover or selection data, plus enums for foot position, lift options and content
 * layout (text only, or text with one or two images).
 */
using UnityEngine;

public delegate void FC_Collision(Collision other, GameObject target);
public delegate void FC_Trigger(Collider other, GameObject target);
public delegate void FT_Drag(Vector2 delta, GameObject target);
public delegate void FT_Drag_Other(GameObject draggedObject, GameObject target);
public delegate void FT_Over(bool isOver, GameObject target);
public delegate void FT_Select(bool selected, GameObject target);
public delegate void FT_Target(GameObject target);


public enum FootPositionType { Stance, MoveFeetFirst };
public enum ListOfOptions { CloseStance, StaggeredStance, LiftWithLegs, LiftWithBack, TurnAndStep, Twist };
public enum TypeOfContent { TextOnly, SingleImageText, DoubleImageText };
