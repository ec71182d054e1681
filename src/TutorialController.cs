/*
 * Runs a step-by-step tutorial overlay while the game is paused. InitSteps pairs each message with
 * an arrow placement and a popup position, and Show pauses the game through GameManager and
 * displays the current step. Each advance goes through OnClick, which first undoes the step being
 * left, then shows the next step or, after the last one, records completion, hides the overlay and
 * resumes play. A step with a referred object lends that UI element to the overlay, and the
 * tutorial then advances only when that element's button is clicked.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class TutorialController : MonoBehaviour {

    public Text message;
    public RectTransform arrow;
    public RectTransform whale_menu;
    public RectTransform upgrages;
    public RectTransform window;
    public Button clicker;
    public RectTransform popup;

    /// <summary>
    /// Each entry packs the arrow's anchored x and y with its z rotation in degrees; InitSteps
    /// reads indices up to 15, so at least 16 entries are needed.
    /// </summary>
    [Header ("pos: x, pos: y, rt: z")]
    public Vector3[] arrow_values;
    /// <summary>
    /// Index 0 serves the gameplay steps and index 1 the menu steps, so at least two entries are
    /// needed.
    /// </summary>
    public Vector2[] popup_positions;

    public GameObject[] icons;

    private List<TutorialStep> steps;
    /// <summary>
    /// Index of the step on screen; it starts at 0 and only OnClick advances it.
    /// </summary>
    private int step;

    /// <summary>
    /// Where the current step's referred object came from, so ClosePreviousStep can put it back at
    /// the same place in its parent's child order.
    /// </summary>
    private Transform previous_parent;
    private int previous_sibling_index;

    string[] messages = {
        "Welcome to the snake Simulator, now you are officially a snake. Enjoy!",

        "It’s easy to control your snake. Use the left joystick to move it left/right or forward/backward.",
        "Use attack button to attack enemies. ",
        "Use jump button to jump",
        "Use speed button to run faster. This will speed up your snake for a moment.",
        "You have health indicator, energy and hunger. Your snake needs to eat, if your hunger indicator is getting low your health will start to decrease. ",
        "Health indicator is very important, if it’s getting low your snake feels bad, and will die if indicator will get to zero. ",

        "Energy indicator is indicates how strong your snake now. If it gets low your snake will be weak and slow. Rest to refill it.",
        "Mind the thirst indicator. You need to find water and drink to refill it. ",

        "For completing missions you will get gold. You can spend gold to upgrade your snake.",

        "Hit the snake icon to access main menu",
        "Here you can check all of your parameters and your current mission.",
        "You can also check your babies and companions here.",
        "To make companions you must reach 5th level. To make babies you must reach 10th level.",
        "In order to make companion or baby you need to find another snake and hit appropriate button.",
        "Here you can also upgrade your snake. Earn gold and spend it for upgrades wisely.",
        "Good luck!",
    };

    void InitSteps() {

        steps = new List<TutorialStep> ();
        // One step per message, in order. Steps that set no popup_position get the zero vector,
        // and show_arrow defaults to true.
        steps.Add (new TutorialStep () { message = messages [0], show_arrow = false });

        steps.Add (new TutorialStep () { message = messages [1], arrow_value = arrow_values [1], popup_position = popup_positions [0] });
        steps.Add (new TutorialStep () { message = messages [2], arrow_value = arrow_values [2], popup_position = popup_positions [0] });
        steps.Add (new TutorialStep () { message = messages [3], arrow_value = arrow_values [3], popup_position = popup_positions [0] });
        steps.Add (new TutorialStep () { message = messages [4], arrow_value = arrow_values [4], popup_position = popup_positions [0] });
        steps.Add (new TutorialStep () { message = messages [5], arrow_value = arrow_values [5], popup_position = popup_positions [0] });
        steps.Add (new TutorialStep () { message = messages [6], arrow_value = arrow_values [6], popup_position = popup_positions [0] });
        steps.Add (new TutorialStep () { message = messages [7], arrow_value = arrow_values [7], popup_position = popup_positions [0] });
        steps.Add (new TutorialStep () { message = messages [8], arrow_value = arrow_values [8], popup_position = popup_positions [0] });

        steps.Add (new TutorialStep () { message = messages [9], arrow_value = arrow_values [9], popup_position = popup_positions [1] });

        // whale_menu, and later upgrages, are lent to the overlay; each needs a Button component,
        // because ShowStep and ClosePreviousStep use its onClick directly.
        steps.Add (new TutorialStep () { message = messages [10], arrow_value = arrow_values [10], refered_object = whale_menu, popup_position = popup_positions [1] });
        steps.Add (new TutorialStep () { message = messages [11], arrow_value = arrow_values [11]});
        steps.Add (new TutorialStep () { message = messages [12], arrow_value = arrow_values [12], popup_position = popup_positions [1] });

        steps.Add (new TutorialStep () { message = messages [13], show_arrow = false, popup_position = popup_positions [1] });
        steps.Add (new TutorialStep () { message = messages [14], show_arrow = false, popup_position = popup_positions [1] });
        steps.Add (new TutorialStep () { message = messages [15], arrow_value = arrow_values [15], refered_object = upgrages, popup_position = popup_positions [1] });
        steps.Add (new TutorialStep () { message = messages [16], show_arrow = false, popup_position = popup_positions [1] });

    }

	void Start () {
        Show ();
	}

    public void Show() {

        // Steps are rebuilt on every Show, but step is not reset here, so the tutorial carries on
        // from the current index.
        InitSteps ();
        gameObject.SetActive (true);
        GameManager.Instance.ChangeState("Pause");
        ShowStep ();

    }

    public void OnClick() {

        // The step being left has to be closed before the index moves, because ClosePreviousStep
        // reads steps[step].
        ClosePreviousStep ();

        step++;
        // With 17 steps, the click on the step at index 16 makes step 17, which finishes the
        // tutorial.
        if (step == steps.Count) {
            StaticData.TutorialCompleted = true;
            StaticData.Save ();
            gameObject.SetActive (false);
            this.window.gameObject.SetActive (false);
            GameManager.Instance.ChangeState ("Play");
            GameManager.Instance.SaveTutor();
        } else {
            ShowStep ();
        }
    }

    private void Update() {

        // Releasing the left mouse button anywhere advances the tutorial, but only while clicker
        // is enabled; steps with a referred object disable it, so only that object's button
        // advances them.
        if (Input.GetMouseButtonUp (0) && clicker.enabled)
        {
            OnClick();   
        }

    }

    void ShowStep() {

        TutorialStep step_obj = steps [step];
        message.text = step_obj.message;
        popup.anchoredPosition = step_obj.popup_position;

        // The arrow is hidden for steps with show_arrow false. Otherwise, for example, an
        // arrow_value of (120, -40, 90) places it at (120, -40) turned 90 degrees about z.
        this.arrow.gameObject.SetActive (step_obj.show_arrow);
        if (step_obj.show_arrow) {
            this.arrow.anchoredPosition = step_obj.ArrowPosition;
            this.arrow.eulerAngles = step_obj.ArrowRotation;
        }

        if (step_obj.icons_parent != null) {
            step_obj.icons_parent.SetActive (true);
        }

        if (step_obj.refered_object != null) {
            // The parent and sibling index are saved first so they can be restored; then the
            // element is moved under the overlay and its button is hooked to OnClick.
            previous_parent = step_obj.refered_object.parent;
            previous_sibling_index = step_obj.refered_object.GetSiblingIndex ();
            step_obj.refered_object.SetParent(this.transform);
            Button btn = step_obj.refered_object.GetComponent<Button> ();
            btn.onClick.AddListener (OnClick);

            clicker.enabled = false;
        }

    }

    void ClosePreviousStep() {

        TutorialStep step_obj = steps [step];

        if (step_obj.icons_parent != null) {
            step_obj.icons_parent.SetActive (false);
        }

        if (step_obj.refered_object != null) {
            // Reverses ShowStep: restores the element's parent and child order, unhooks OnClick so
            // later clicks on the element don't advance the tutorial, and re-enables the
            // click-anywhere path.
            step_obj.refered_object.SetParent(this.previous_parent);
            step_obj.refered_object.SetSiblingIndex (this.previous_sibling_index);
            Button btn = step_obj.refered_object.GetComponent<Button> ();
            btn.onClick.RemoveListener (OnClick);

            clicker.enabled = true;
        }

    }

    /// <summary>
    /// Plain data for one step; arrow_value.x and .y feed ArrowPosition, and .z feeds
    /// ArrowRotation.
    /// </summary>
    class TutorialStep
    {
        public string message = string.Empty;
        public RectTransform refered_object;
        public Vector3 arrow_value = new Vector3();
        public bool show_arrow = true;
        public GameObject icons_parent;
        public Vector2 popup_position;

        public Vector2 ArrowPosition{
            get{ return new Vector2 (arrow_value.x, arrow_value.y);}
        }

        public Vector3 ArrowRotation{get{ return new Vector3 (0f, 0f, arrow_value.z); }}

    }

}
