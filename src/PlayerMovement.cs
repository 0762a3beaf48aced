/*
 * Drives a player's item interactions in a level-based game. Listener calls first store the target
 * item, the position and an animation choice, and a button press on PickUpItem then starts an
 * animation in pick-up, place or throw mode. FixedUpdate polls the animator until the clip passes
 * a set fraction. It then swaps the world item for a hand-held copy, or finishes a make action,
 * and reports to the level's trigger according to Utiltiy.LevelState.CurrentLevel. OnTriggerEnter
 * separately handles walking into tagged colliders through the UsefulFunctions.Instance singleton.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.AI;
/// <summary>
/// Callbacks that tell the player what to interact with next; they only store state, and the UI
/// buttons act on it later.
/// </summary>
public interface PlayerMovementListener
{
    void PlayerPosition(Vector3 position);
    void ItemToPickUp(GameObject item , int Animation);
    void PlaceItem(Vector3 position ,int Animation);
    void ThrowParticles(GameObject parent,Vector3 position,int Animation);
}
 public class PlayerMovement : MonoBehaviour, PlayerMovementListener
{
    /// <summary>
    /// Hidden as soon as PickUpItem runs, whichever mode the press ends up in.
    /// </summary>
    public  GameObject m_PickUpButton;
    /// <summary>
    /// Shown two seconds after placing an item in levels 2 and 7; pressing it calls MakeItem.
    /// </summary>
    public  GameObject m_MakeItemButton;
    /// <summary>
    /// The hand-held copies m_Book to m_Cheese are switched on when the matching world item is
    /// picked up and off again when it is placed.
    /// </summary>
    public  GameObject m_Book;
    public  GameObject m_Pan;
    public  GameObject m_Bowl;
    public  GameObject m_Knife;
    public  GameObject m_FireEx;
    public  GameObject m_Cloth;
    public  GameObject m_Cheese;
    public LevelManager levelManager;
    /// <summary>
    /// Set by ItemToPickUp or ThrowParticles. While it is null and no place or throw mode is on, a
    /// button press does nothing.
    /// </summary>
    private GameObject m_Item=null;
    private Vector3 m_Position;
    private Animator m_Animator;
    private Quaternion handRotation,PlayerRotation;
    /// <summary>
    /// Taken from the placed Pan in levels 2 and 7 and activated when making finishes, so a Pan
    /// must have been placed there first.
    /// </summary>
    private GameObject m_Noddles = null;
    private AnimatorStateInfo m_AnimatorState;
    private EnterIntoTrigger trigger;
    private float normalizeTime;
    /// <summary>
    /// Hash of the animator state at the moment of the press. FixedUpdate waits until the animator
    /// has left this state, so the old clip's normalizedTime cannot end the action early.
    /// </summary>
    private int m_PressedState;
    /// <summary>
    /// 1 selects the "knock" trigger and 2 the "pick" trigger; any other value plays no animation
    /// but still runs the rest of the action.
    /// </summary>
    private int m_Animation=0;
    private bool placeItem=false,pickingUp=false,makingItem=false ,throwParticles=false;
    private void Awake()
    {
        m_Animator = GetComponent<Animator>();
        // The LevelManager is kept as its EnterIntoTrigger view, which receives the Triggered and
        // TriggerSuccess reports.
        trigger = levelManager;
    }
    void FixedUpdate()
    {
        // Pick-up polling takes priority; the make polling is only checked while no pick-up is
        // pending.
        if (pickingUp)
        {
             m_AnimatorState = m_Animator.GetCurrentAnimatorStateInfo(0);
            // normalizedTime is the fraction of the current state played so far. The state at the
            // press is skipped, so with the 0.4 set on pick-up the swap happens 40% into the clip.
            if (m_AnimatorState.fullPathHash != m_PressedState && m_AnimatorState.normalizedTime >= normalizeTime)
            {
                // Names are compared exactly and case-sensitively. An unmatched name still clears
                // pickingUp and reports to the trigger, but nothing is swapped.
                if (m_Item.name.Equals("Book1")|| m_Item.name.Equals("book"))
                {
                    m_Book.SetActive(true);
                    m_Item.SetActive(false);
                }
                else if (m_Item.name.Equals("Pan"))
                {
                    m_Pan.SetActive(true);
                    m_Item.SetActive(false);

                }
                else if (m_Item.name.Equals("Bowl"))
                {
                    m_Bowl.SetActive(true);
                     m_Item.SetActive(false);
                }
                else if (m_Item.name.Equals("knife"))
                {
                    m_Knife.SetActive(true);
                    m_Item.SetActive(false);
                    
                }
                else if (m_Item.name.Equals("fireex"))
                {
                    m_FireEx.SetActive(true);
                    m_Item.SetActive(false);
                    
                }
                else if (m_Item.name.Equals("dirtycloth"))
                {
                    m_Cloth.SetActive(true);
                    m_Item.SetActive(false);

                }
                else if (m_Item.name.Equals("cheese"))
                {
                    m_Cheese.SetActive(true);
                    m_Item.SetActive(false);

                }

               
                // Cleared before the level reports, so the swap and report happen once per press.
                pickingUp = false;

                // Level 0 gets the swap but no report.
                if (Utiltiy.LevelState.CurrentLevel == 0)
                {
                }

                else if (Utiltiy.LevelState.CurrentLevel == 1)
                {
                    trigger.TriggerSuccess();
                }
                else if (Utiltiy.LevelState.CurrentLevel == 2 || Utiltiy.LevelState.CurrentLevel == 3 || Utiltiy.LevelState.CurrentLevel == 4 || Utiltiy.LevelState.CurrentLevel == 5 || Utiltiy.LevelState.CurrentLevel == 7 || Utiltiy.LevelState.CurrentLevel == 8 || Utiltiy.LevelState.CurrentLevel == 9 || Utiltiy.LevelState.CurrentLevel == 10)
                {
                    // Hides the item's first child, so in these levels the picked item must have
                    // at least one child.
                    m_Item.transform.GetChild(0).gameObject.SetActive(false);
                    trigger.Triggered();
                }
                else if (Utiltiy.LevelState.CurrentLevel == 6)
                {
                    
                    // Level 6 reports without touching the item's children.
                    trigger.Triggered();
                }
            }
        }
        else if (makingItem)
        {
            m_AnimatorState = m_Animator.GetCurrentAnimatorStateInfo(0);
            // Making uses a fixed 0.8 threshold instead of normalizeTime.
            if (m_AnimatorState.fullPathHash != m_PressedState && m_AnimatorState.normalizedTime >= 0.8f)
            {
                makingItem = false;

                if (Utiltiy.LevelState.CurrentLevel == 0)
                {
                }
               
                // Levels 2 and 7 report success and reveal m_Noddles, which the place step took
                // from the Pan.
                if (Utiltiy.LevelState.CurrentLevel == 2 ||Utiltiy.LevelState.CurrentLevel==7)
                {
                    
                    trigger.TriggerSuccess();
                    m_Noddles.SetActive(true);

                }
                else if (Utiltiy.LevelState.CurrentLevel == 3 || Utiltiy.LevelState.CurrentLevel == 4 || Utiltiy.LevelState.CurrentLevel == 8|| Utiltiy.LevelState.CurrentLevel == 9)
                {
                    trigger.TriggerSuccess();
                }
                
            }
        }
    }

    /// <summary>
    /// Modes are checked in a fixed order: place first, then throw, and plain pick-up only when
    /// neither flag is set.
    /// </summary>
    public void PickUpItem()
    {
        m_PickUpButton.SetActive(false);

        if (placeItem)
        {
            normalizeTime = 0.8f;
            // Clears the carry pose before the knock or pick trigger, so the placing clip is not
            // blended with carrying.
            if (m_Animation == 1) {
                m_Animator.SetBool("carry", false);
                m_Animator.SetTrigger("knock");
            }
            else if (m_Animation==2)
            {
                m_Animator.SetBool("carry", false);
                m_Animator.SetTrigger("pick");
            }
            // For Pan, Bowl, knife, dirtycloth and cheese, the world item is shown again at the
            // stored position with its rotation reset, and the hand copy is hidden.
            if (m_Item.name.Equals("Pan"))
            {
                m_Item.SetActive(true);
                m_Pan.SetActive(false);
                m_Item.transform.position = m_Position;
                m_Item.transform.rotation = Quaternion.identity;
            }
            else if (m_Item.name.Equals("Bowl"))
            {
                m_Item.SetActive(true);
                m_Bowl.SetActive(false);
                m_Item.transform.position = m_Position;
                m_Item.transform.rotation = Quaternion.identity;
            }
            else if (m_Item.name.Equals("knife"))
            {
                m_Knife.SetActive(false);
                m_Item.SetActive(true);
                // The knife, and likewise the cheese, is placed 50 units off on every axis, e.g. a
                // target at (1,0,2) puts it at (51,50,52).
                m_Item.transform.position = m_Position+new Vector3(50,50,50);
                m_Item.transform.rotation = Quaternion.identity;
            }
            else if (m_Item.name.Equals("dirtycloth"))
            {
                m_Cloth.SetActive(false);
                m_Item.SetActive(true);
                m_Item.transform.position = m_Position;
                m_Item.transform.rotation = Quaternion.identity;
            }
            else if (m_Item.name.Equals("cheese"))
            {
                m_Cheese.SetActive(false);
                m_Item.SetActive(true);
                m_Item.transform.position = m_Position+new Vector3(50,50,50);
                m_Item.transform.rotation = Quaternion.identity;
            }

            if (Utiltiy.LevelState.CurrentLevel == 0)
            {
            }
            // In levels 2 and 7 the Pan's noodle object is child 0 of its child 1. The make button
            // follows two seconds later, so MakeItem can only run after a place.
            if (Utiltiy.LevelState.CurrentLevel == 2 || Utiltiy.LevelState.CurrentLevel==7)
            {
                if (m_Item.name.Equals("Pan"))
                {
                    m_Item.SetActive(true);
                    m_Pan.SetActive(false);
                    m_Noddles = m_Item.transform.GetChild(1).transform.GetChild(0).gameObject;
                }
                StartCoroutine(showMakeItemButton());
            }
            else if (Utiltiy.LevelState.CurrentLevel == 3 || Utiltiy.LevelState.CurrentLevel == 4 || Utiltiy.LevelState.CurrentLevel == 8 || Utiltiy.LevelState.CurrentLevel == 9)
            {
                // Levels 3, 4, 8 and 9 report success straight after placing.
                trigger.TriggerSuccess();
            }
            else if (Utiltiy.LevelState.CurrentLevel == 6)
            {
                // In level 6 the dirtycloth is hidden both in hand and in the world. In the
                // level-specifics object, child 0 of child 0 of child 1 is hidden and child 1 of
                // child 1 is shown.
                print(m_Item.name);
                if (m_Item.name.Equals("dirtycloth"))
                {
                    m_Cloth.SetActive(false);
                    m_Item.SetActive(false);
                    if (levelManager.getLevelSpecifics() != null)
                    {
                        GameObject level = levelManager.getLevelSpecifics();
                        level.transform.GetChild(1).transform.GetChild(0).transform.GetChild(0).gameObject.SetActive(false);
                        level.transform.GetChild(1).transform.GetChild(1).gameObject.SetActive(true);
                    }
                  
                }
                
                // Success comes two seconds after any place in level 6, whatever the item's name.
                StartCoroutine(Washing());
               
               
            }
        }
        else if (throwParticles)
        {
            normalizeTime = 0.8f;
            if (m_Animation == 1) {
                // "craft" stays on until PutOutFire clears it three seconds later.
                m_Animator.SetBool("craft",true);
              
            }
            // The extinguisher's first child is aimed at the stored position and enabled for the
            // spray.
            m_FireEx.transform.GetChild(0).transform.LookAt(m_Position);
            m_FireEx.transform.GetChild(0).gameObject.SetActive(true);
            if (Utiltiy.LevelState.CurrentLevel == 0)
            {
            }
            // Only levels 5 and 10 end the spray and report success; in other levels the spray
            // stays on.
            if (Utiltiy.LevelState.CurrentLevel == 5 || Utiltiy.LevelState.CurrentLevel == 10)
            {
                StartCoroutine(PutOutFire());
            }
        }
        else
        {
            if (m_Item != null)
            {
                // A pick-up swaps 40% into the clip, while place and throw set 0.8.
                normalizeTime = 0.4f;
                // Must be read before the trigger is set, so the state that was playing at the
                // press is the one FixedUpdate skips.
                m_PressedState = m_Animator.GetCurrentAnimatorStateInfo(0).fullPathHash;
                if (m_Animation == 1)
                {
                    m_Animator.SetTrigger("knock");
                }
                else if (m_Animation==2)
                {
                    m_Animator.SetTrigger("pick");
                }
                // In level 6, picking up hides child 4 of the level-specifics object and shows
                // child 3.
                if (Utiltiy.LevelState.CurrentLevel == 6)
                {
                        if (levelManager.getLevelSpecifics() != null)
                        {
                        GameObject level = levelManager.getLevelSpecifics();
                        level.transform.GetChild(4).gameObject.SetActive(false);
                        print(level.transform.GetChild(4).gameObject.name);
                        level.transform.GetChild(3).gameObject.SetActive(true);
                        }
                }
                // Set last; FixedUpdate does the swap and the report from here.
                pickingUp = true;
            }
        }
        
    }
    IEnumerator showMakeItemButton()
    {
        yield return new WaitForSeconds(2f);
        m_MakeItemButton.SetActive(true);
    }
    IEnumerator Washing()
    {
        yield return new WaitForSeconds(2f);
        trigger.TriggerSuccess();
    }
    /// <summary>
    /// Hides the fire if the level manager returns one, then resets the pose and spray before
    /// reporting success.
    /// </summary>
    IEnumerator PutOutFire()
    {
        yield return new WaitForSeconds(3f);
        if (levelManager.getFire() != null)
        {
            levelManager.getFire().SetActive(false);
        }
        m_Animator.SetBool("craft", false);
        m_FireEx.transform.GetChild(0).gameObject.SetActive(false);
        trigger.TriggerSuccess();
       
    }
    /// <summary>
    /// Plays "make" everywhere, but polling only starts in levels 2 and 7; elsewhere the clip plays
    /// with no report.
    /// </summary>
    public void MakeItem()
    {
        m_MakeItemButton.SetActive(false);
        m_PressedState = m_Animator.GetCurrentAnimatorStateInfo(0).fullPathHash;
        m_Animator.SetTrigger("make");
        if (Utiltiy.LevelState.CurrentLevel == 0)
        {
        }
        else
        if (Utiltiy.LevelState.CurrentLevel == 2 || Utiltiy.LevelState.CurrentLevel == 7)
            makingItem = true;

    }

    /// <summary>
    /// The interface members are implemented explicitly, so they are reachable only through a
    /// PlayerMovementListener reference.
    /// </summary>
    void PlayerMovementListener.PlayerPosition(Vector3 position)
    {
        m_Position = position;
    }

    /// <summary>
    /// Sets no mode flag, so the next button press is a plain pick-up of this item.
    /// </summary>
    void PlayerMovementListener.ItemToPickUp(GameObject item, int Animation)
    {
        m_Animation = Animation;
        m_Item = item;
    }

    /// <summary>
    /// Keeps m_Item from the earlier pick-up; the place branch relies on it for its name checks and
    /// repositioning.
    /// </summary>
    void PlayerMovementListener.PlaceItem(Vector3 position, int Animation)
    {
        placeItem = true;
        m_Animation = Animation;
        m_Position = position;
    }

    /// <summary>
    /// The fire's parent object is stored as the item, which also makes m_Item non-null.
    /// </summary>
    void PlayerMovementListener.ThrowParticles(GameObject parent , Vector3 position , int Animation)
    {
        throwParticles = true;
        m_Item = parent;
        m_Position = position;
        m_Animation = Animation;
    }
	/// <summary>
	/// Each tag is tested in its own if, not else-if. Most handled branches destroy the collider,
	/// so each of these pickups or markers fires once.
	/// </summary>
	void OnTriggerEnter(Collider other)
    {
        
		// A ClimbTree collider turns on the ladder player and is then removed.
		if (other.CompareTag("ClimbTree"))
        {
            print("tree Detected");
			UsefulFunctions.Instance.ActiveLadderPlayer();
			Destroy(other.gameObject);
		}
        // Picking up a snowman part sets the active player's animator layer 1 to full weight. It
        // shows the matching child of the snowMan-tagged object (head is child 1, cap is child 0)
        // and a placement particle.
        if (other.CompareTag("pickSnowMan"))
        {
            if(other.gameObject.name == "Head_snow")
            {
                print("head snow detected");
               UsefulFunctions.Instance.GetActivePlayer().GetComponent<Animator>().SetLayerWeight(1, 1);
                if(GameObject.FindGameObjectWithTag("snowMan"))
                GameObject.FindGameObjectWithTag("snowMan").transform.GetChild(1).gameObject.SetActive(true);
                UsefulFunctions.Instance.placeHeadParticle.SetActive(true);
            }
            else if(other.gameObject.name == "cap")
            {
                print("Cap Detected");
                UsefulFunctions.Instance.GetActivePlayer().GetComponent<Animator>().SetLayerWeight(1, 1);
              if( GameObject.FindGameObjectWithTag("snowMan"))
                GameObject.FindGameObjectWithTag("snowMan").transform.GetChild(0).gameObject.SetActive(true);
                UsefulFunctions.Instance.placeCapParticle.SetActive(true);
             }

			// Destroyed whatever its name, so an unrecognised pickSnowMan collider just
			// disappears.
			Destroy(other.gameObject);
		}
        // Placing clears both held parts and drops layer 1 back to zero weight before the name
        // decides what appears.
        if (other.CompareTag("PlaceSnowMan"))
        {
            if (GameObject.FindGameObjectWithTag("snowMan"))
            {
                GameObject.FindGameObjectWithTag("snowMan").transform.GetChild(0).gameObject.SetActive(false);
                GameObject.FindGameObjectWithTag("snowMan").transform.GetChild(1).gameObject.SetActive(false);
            }
            UsefulFunctions.Instance.GetActivePlayer().GetComponent<Animator>().SetLayerWeight(1, 0);

            if (other.gameObject.name == "placeHead")
            {
               
                    UsefulFunctions.Instance.head_OnSnowMan.SetActive(true);
                // The cap on the ground only becomes collectable once the head is placed, which
                // keeps the head-then-cap order.
                UsefulFunctions.Instance.snowCap_OnGround.GetComponent<BoxCollider>().enabled = true;
            }
            else if(other.gameObject.name == "placeCap")
            {
                
                UsefulFunctions.Instance.cap_OnSnowMan.SetActive(true);
                // Placing the cap completes the level.
                UsefulFunctions.Instance.SuccessLevel();
            }
			Destroy(other.gameObject);
		}
        if (other.CompareTag("Path"))
        {
            
            // A Path collider enables the next particle in its chain, if one is set, before it is
            // removed.
            if (other.gameObject.GetComponent<NextParticles>().nextParticles!=null)
            {
                other.gameObject.GetComponent<NextParticles>().nextParticles.SetActive(true);
			}

			Destroy(other.gameObject);
			
		}
        // BowlInKitchen calls PickMilk and a bowl-tagged collider calls DropkMilk; both colliders
        // are then destroyed.
        if (other.CompareTag("BowlInKitchen"))
        {
            
                UsefulFunctions.Instance.PickMilk();
            

			Destroy(other.gameObject);
		}
        if (other.CompareTag("bowl"))
        {
            
            UsefulFunctions.Instance.DropkMilk();


            Destroy(other.gameObject);
        }
        // Decorations follow the snowman pattern: layer 1 goes to full weight, and child 0 or 1 of
        // the DecosOnHand object and its particle are shown.
        if (other.CompareTag("Decos"))
        {
            if (other.gameObject.name == "Deco1")
            {
                UsefulFunctions.Instance.GetActivePlayer().GetComponent<Animator>().SetLayerWeight(1, 1);
                if (GameObject.FindGameObjectWithTag("DecosOnHand"))
                    GameObject.FindGameObjectWithTag("DecosOnHand").transform.GetChild(0).gameObject.SetActive(true);
                UsefulFunctions.Instance.decos1Prtlcl.SetActive(true);
            }
            else if (other.gameObject.name == "Deco2")
            {
                UsefulFunctions.Instance.GetActivePlayer().GetComponent<Animator>().SetLayerWeight(1, 1);
                if (GameObject.FindGameObjectWithTag("DecosOnHand"))
                    GameObject.FindGameObjectWithTag("DecosOnHand").transform.GetChild(1).gameObject.SetActive(true);
                UsefulFunctions.Instance.decos2Prtcl.SetActive(true);
            }

            Destroy(other.gameObject);
        }
        // Reaching a wall spot hides both hand decorations and resets layer 1 to zero.
        if (other.CompareTag("DecosOnWall"))
        {
            print(other.gameObject.name);
            if (GameObject.FindGameObjectWithTag("DecosOnHand"))
            {
                GameObject.FindGameObjectWithTag("DecosOnHand").transform.GetChild(0).gameObject.SetActive(false);
                GameObject.FindGameObjectWithTag("DecosOnHand").transform.GetChild(1).gameObject.SetActive(false);
            }
            UsefulFunctions.Instance.GetActivePlayer().GetComponent<Animator>().SetLayerWeight(1, 0);

            if (other.gameObject.name == "decos1OnWallParticle")
            {
                print("enter to decos1OnWallParticles");
                UsefulFunctions.Instance.decorationOnWall1.SetActive(true);
                // The second ground decoration's collider is enabled only after the first is on
                // the wall, and the second one ends the level.
                UsefulFunctions.Instance.decorationOnGround2.GetComponent<BoxCollider>().enabled = true;
            }
            else if (other.gameObject.name == "decos2OnWallParticle")
            {
                print("enter to decos2OnWallParticles");
                UsefulFunctions.Instance.decorationOnWall2.SetActive(true);
                UsefulFunctions.Instance.SuccessLevel();
            }
            Destroy(other.gameObject);
        }
        // A plain success collider completes the level on contact.
        if (other.CompareTag("success"))
        {
            UsefulFunctions.Instance.SuccessLevel();
            Destroy(other.gameObject);
        }

    }
}
