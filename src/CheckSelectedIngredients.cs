/*
 * Keeps a list of which ingredient toggles are on and, when the confirm button is clicked, writes
 * a correct or wrong message into finalText. Start gathers every object tagged Ingredient. It ties
 * each toggle's change event to ManageIngredientSelection with that toggle's sorted index, and
 * ties the button to CheckIngredientsSelection. Indices are stored as strings, so the check
 * compares them against string literals.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// Compares the toggled ingredients against one fixed answer; indices follow the toggles' names.
/// </summary>
public class CheckSelectedIngredients : MonoBehaviour
{
    /// <summary>
    /// Holds the sorted indices of the toggles that are currently on, as strings such as "3".
    /// </summary>
    public List<string> selectedIngredients = new List<string>();

    public Button confirmButton;

    private List<GameObject> availableIngredients;

    public TextMeshProUGUI finalText;
    void Start()
    {

        // FindGameObjectsWithTag gives no guaranteed order, so the toggles are sorted by name to tie
        // index i to one toggle.
        availableIngredients = new List<GameObject>(GameObject.FindGameObjectsWithTag("Ingredient"));
        availableIngredients.Sort((a, b) => string.CompareOrdinal(a.name, b.name));

        for (int i = 0; i < availableIngredients.Count; i++)
        {
            int copyIndex = i;
            Toggle toggle = availableIngredients[i].GetComponent<Toggle>();
            // copyIndex gives each closure its own index; capturing i directly would give every
            // listener the loop's final value. The callback's value is ignored and isOn is read
            // again in the handler.
            toggle.onValueChanged.AddListener((value) => { ManageIngredientSelection(copyIndex); });

        }
        confirmButton.onClick.AddListener(CheckIngredientsSelection);
    }
    void ManageIngredientSelection(int index)
    {
        Toggle toggle = availableIngredients[index].GetComponent<Toggle>();

        if (toggle.isOn)
        {
            selectedIngredients.Add(index.ToString());
        }
        else if (!toggle.isOn)
        {
            // Remove drops only the first matching entry, and does nothing if the index is absent.
            selectedIngredients.Remove(index.ToString());
        }
    }



    void CheckIngredientsSelection()
    {

        // Needs 3, 4 and 5 present and 0, 1 and 2 absent; other indices are not looked at. For
        // example, {3,4,5} is correct, {3,4,5,0} is wrong, and {3,4,5,6} is still correct.
        if (selectedIngredients.IndexOf("3") > -1 && selectedIngredients.IndexOf("4") > -1 && selectedIngredients.IndexOf("5") > -1 && selectedIngredients.IndexOf("2") < 0 && selectedIngredients.IndexOf("0") < 0 && selectedIngredients.IndexOf("1") < 0)
        {
            finalText.text = "Correct! Game ends here, thanks for enduring <3";
        }
        else
        {
            finalText.text = "Wrong :( The prototype has no GAME OVER, so you can try again";
        }




    }
}
