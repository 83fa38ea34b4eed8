/*
 * Two empty subclasses that inherit all behaviour of HEmigratedCompetitionUI unchanged.
 */
using ShineEngine;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class HEmigratedCompetitionStarAddUI : HEmigratedCompetitionUI
{
}

public class HEmigratedCompetitionStarCostUI : HEmigratedCompetitionUI
{
}
