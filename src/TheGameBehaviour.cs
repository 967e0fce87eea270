/*
 * Declares a GameBehaviour subclass that adds no members.
 */
using UnityEngine;

public class TheGameBehaviour : GameBehaviour {}
