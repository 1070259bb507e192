/*
 * Works out the distance between the player and one interactible object each frame. Within range,
 * it outlines the object, shows the interact button and, on E, opens either the fridge UI or a
 * dialogue box. Out of range, it closes whatever it opened, removes the outline and hides the
 * button. The openFridge, openDialogue and visibleInteractButton flags record what this instance
 * itself opened, so only those things are closed when the player walks away. Dialogue text comes
 * from the ObjectMessage referenced by script.
 */
using UnityEngine;
using TMPro;

public class EngagedObject : MonoBehaviour
{
    public GameObject interactible;
    private GameObject player;
    private float Distance;

    private MeshRenderer outlineRender;

    [SerializeField]
    private Material Outline;

    [SerializeField]
    private Material noOutline;

    private Material[] mat;

    public GameObject interactButton;
    private bool visibleInteractButton;


    //Fridge variables
    public GameObject fridgeUI;
    private bool openFridge;

    //Dialogue variables
    public GameObject dialogueBox;
    public TextMeshProUGUI dialogueText;
    private bool openDialogue;

    public ObjectMessage script;


    // Start is called before the first frame update
    void Start()
    {
        // The cursor stays hidden except while this component has the fridge UI open.
        Cursor.visible = false;


        player = GameObject.FindGameObjectWithTag("Player");
        outlineRender = interactible.GetComponent<MeshRenderer>();
        // The materials array is cached here and edited in place. Slot 1 is swapped between
        // outline and no-outline, so the renderer must have at least two materials.
        mat = outlineRender.materials;



    }

    // Update is called once per frame
    void Update()
    {
        Distance = Vector3.Distance(interactible.transform.position, player.transform.position);
        // Range in world units; the same value decides both opening and closing.
        float HoldingDistance = 3.8f;
        if(Distance < HoldingDistance)
        {

            
            mat[1] = Outline;
            // Assigning the array back is what applies the swapped material to the renderer.
            outlineRender.materials = mat;

            if (!interactButton.activeInHierarchy)
            {
                interactButton.SetActive(true);
                visibleInteractButton = true;
            }

            if (Input.GetKeyDown("e"))
            {
                // Only an object tagged FridgeDoor opens the fridge; every other tag opens the
                // dialogue box.
                if (interactible.tag == "FridgeDoor")
                {
                    if (!fridgeUI.activeInHierarchy)
                    {

                        fridgeUI.SetActive(true);
                        openFridge = true;
                        if (!Cursor.visible)
                        {
                            Cursor.visible = true;
                        }
                    }

                }
                else
                {
                    if (!dialogueBox.activeInHierarchy)
                    {

                        dialogueBox.SetActive(true);
                        openDialogue = true;
                        dialogueText.text = script.objectMessage;
                    }
                }
            }

        } else if(Distance >= HoldingDistance)
        {
            // Leaving range closes the fridge and hides the cursor again, but only if this
            // instance opened the fridge.
            if (openFridge)
            {
                fridgeUI.SetActive(false);
                if (Cursor.visible)
                {
                    Cursor.visible = false;
                }
                openFridge = false;
            }

            if (openDialogue)
            {
                
                dialogueBox.SetActive(false);
                openDialogue = false;
            }
            
            mat[1] = noOutline;
            outlineRender.materials = mat;
            if (visibleInteractButton)
            {
                interactButton.SetActive(false);
                visibleInteractButton = false;
            } 
            
        }

    }
}
