/*
 * Hands this object's child TutorialStep components, sorted by NameSorter, to the TutorialManager
 * on the tutorial UI root. It also registers the camera controller and the options and end-game
 * buttons with that manager.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class TutorialAddSteps : MonoBehaviour
{
    [SerializeField]
    private Collider optionsButton;

    [SerializeField]
    private Collider endGameButton;

    void Start()
    {
        // Looked up by exact name, so a renamed root returns null here.
        GameObject tutRoot = GameObject.Find("UI Root (2D) - Tutorial");
        TutorialManager mgr = tutRoot.GetComponent<TutorialManager>();

        List<TutorialStep> steps = GetComponentsInChildren<TutorialStep>().ToList<TutorialStep>();

        IComparer<TutorialStep> comp = new NameSorter();
        steps.Sort( comp );
        mgr.AddSteps( steps );

        Object[] objs = FindSceneObjectsOfType(typeof(CameraController));
        // Expects at least one CameraController in the scene; only the first one found is
        // registered.
        CameraController camController = objs[0] as CameraController;

        mgr.RegisterCameraController(camController);

        mgr.RegisterOptionsButton( optionsButton );
        mgr.RegisterEndGameButton( endGameButton );
    }
}
