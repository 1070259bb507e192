/*
 * Sets objectMessage once in Start from this object's tag. EngagedObject reads it into its
 * dialogue box. If no tag matches, the value set in the Inspector is kept. A tag changed after
 * Start does not update the message.
 */
using UnityEngine;

public class ObjectMessage : MonoBehaviour
{
    public string objectMessage;
    // Start is called before the first frame update
    void Start()
    {
        // Each branch compares the tag string exactly, so a tag that differs only in letter case
        // falls through every branch.
        if (this.tag=="Clipboard")
        {
            // The <b> and <br> markers are TextMeshPro rich-text tags, rendered as bold text and
            // line breaks by the dialogue text component.
            objectMessage = "A file on the creature. There’s some general information about its species: gentle swimmers with a <b>big appetite.</b>";
        }
        else if (this.tag == "Pot")
        {
            objectMessage = "Something’s cooking! It doesn’t smell like it’s meant for the staff, though. <br>You find traces of <b>ingredient 01.</b>";
        }
        else if (this.tag == "Trashcan")
        {
            objectMessage = "The bag is almost full. <br>You find traces of <b>ingredient 02.</b>";
        }
        else if (this.tag == "Pet")
        {
            objectMessage = "Your beloved pet, bobbling around. It can’t be hungry, there are still some chunks of leftover food floating in the tank. <br>You find traces of <b>ingredient 01.</b>";
        }
        else if (this.tag == "Note")
        {
            objectMessage = "Someone left a note! The writing is illegible though, you can only make out the word ‘<b>ingredient 02</b>,’ followed by many exclamation marks.";
        }
        else if (this.tag == "Bucket")
        {
            objectMessage = "Some leftovers cleaned up from the exhibit. They look barely nibbled. <br>You find traces of <b>ingredient 05.</b>";
        }
        else if (this.tag == "Mop")
        {
            objectMessage = "Cleaning tools for the exhibit. The water is murky, with little bits of <b>ingredient 04</b> floating around, so the enclosure must have been cleaned recently.";
        }
        else if (this.tag == "Toy")
        {
            objectMessage = "Some toys the creature likes to play with. They’re a little dirty, with bits of <b>Ingredient 03</b> on them.";
        }
        else if (this.tag == "EntranceDoor")
        {
            // This message names no ingredient, unlike most of the others.
            objectMessage = "Can’t go out while gravity’s going crazy!";
        }
        else if (this.tag == "Pictures")
        {
            objectMessage = "Pictures of the creature and other caretakers line the wall. In each one, someone holds what looks like <b>Ingredient 06</b>…Maybe the beast is always hungry.";
        }
    }
}
