/*
 * Empty subclass that runs HNewEmigratedCompetitionUI's screen logic unchanged, adding and
 * overriding nothing.
 */
using DG.Tweening;
using ShineEngine;

public class HNewEmigratedCompetitionStarAddUI : HNewEmigratedCompetitionUI
{

}
