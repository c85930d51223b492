/*
 * Drives one diner from spawn to exit. On spawn it picks random orders for the current category
 * and level, then walks in from the left to its assigned seat. Once seated it runs a patience
 * countdown that turns the bar red at one third and ends in a loss or a departure at zero.
 * CustomersManager sets mySeat, destination and customerPatience right after instantiation, before
 * Start runs, and calls ServeDone when the last order is delivered. Serving and leaving on timeout
 * both end in Leave, which walks the customer off-screen and destroys it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CustomerControll : MonoBehaviour
{
    private TutorialScript _tutorialScript;
    private bool isCustomerAdd;


    bool isLeaving;
    public bool isOnSeat;
    public int mySeat;
    public GameObject patienceBarFG, patienceBarBG;
    /// <summary>
    /// ordersList holds recipe IDs, and orderIndex holds the orderItems slot for the ID at the same
    /// position. CustomersManager removes entries from both at the same index, so each remaining ID
    /// still points at its own sprite slot. IDs are random, so duplicates can occur.
    /// </summary>
    public List<int> ordersList = new List<int>();
    public List<int> orderIndex = new List<int>();

    public float leaveTime, creationTime;

    float speed = 4;
    float moveOutSpeed = 6;

    /// <summary>
    /// customerPatience is the full budget, counted in seconds at the 50 fps target, and is
    /// assigned by CustomersManager; currentCustomerPatience counts down from it.
    /// </summary>
    public float customerPatience, currentCustomerPatience;
    public Vector3 startingPosition;
    public Vector3 destination;

    /// <summary>
    /// Random phase offset from Random.value, so customers walking in at the same time bob out of
    /// step.
    /// </summary>
    private float timeVarience;

    private CustomersManager _customerManager;

   
    bool isAngry;

    public int customerSideReq;
    public GameObject popup;
    public GameObject[] orderItems;


    /// <summary>
    /// Runs inside Instantiate, before CustomersManager reparents the object and fills in seat,
    /// destination and patience, so startingPosition is the spawn-time local position.
    /// </summary>
    void Awake() {
        isOnSeat = false;
        isCustomerAdd = false;
        leaveTime = 0;
        isLeaving = false;
        creationTime = Time.time;
        startingPosition = transform.localPosition;
        patienceBarFG.GetComponent<SpriteRenderer>().color = Color.green;
    }

    void Start() {
        _tutorialScript = FindObjectOfType<TutorialScript>();
        _customerManager = FindObjectOfType<CustomersManager>();
        // Fixing the target at 50 makes the 0.02 factor in PatienceBar equal one unit per second:
        // 50 * 0.02 = 1.
        Application.targetFrameRate = 50;
        // Read here rather than in Awake because customerPatience is assigned only after
        // Instantiate returns.
        currentCustomerPatience = customerPatience;

       

        Init();

        StartCoroutine(GoToSeat());
    }

    void Update() {
        UpdateCustomerMood();
    }

    /// <summary>
    /// Fires once: with customerPatience 30 the bar turns red and Angry plays when 10 or less
    /// remains. isAngry blocks repeat triggers, and a leaving customer never turns angry.
    /// </summary>
    void UpdateCustomerMood() {
        if (!isLeaving && currentCustomerPatience <= customerPatience / 3 && !isAngry) {
            patienceBarFG.GetComponent<SpriteRenderer>().color = Color.red;
            isAngry = true;
            transform.GetChild(0).GetComponent<Animator>().SetTrigger("Angry");
        }
    }

    /// <summary>
    /// Each unpaused frame subtracts deltaTime from patience and shrinks the bar's y scale by
    /// deltaTime / customerPatience. With patience 30, after 10 seconds the value is 20 and the
    /// scale has dropped by one third. It is started by name so ServeDone can stop it by name, and
    /// a stopped run never reaches the timeout branch.
    /// </summary>
    IEnumerator PatienceBar() {
        while (currentCustomerPatience > 0) {
            if (!GameManagerScript.PauseGameplay && !GameManagerScript.stopCustomerTime) {
                currentCustomerPatience -= Time.deltaTime * Application.targetFrameRate * 0.02f;
                patienceBarFG.transform.localScale = new Vector3(patienceBarFG.transform.localScale.x, patienceBarFG.transform.localScale.y - (0.02f / customerPatience) * Time.deltaTime * Application.targetFrameRate, patienceBarFG.transform.localScale.z);

            }
            yield return 0;
        }
        if (currentCustomerPatience <= 0) {
            patienceBarBG.GetComponent<Renderer>().enabled = false;
            // When the level has a lose-customers setting, the customer stays seated and the loss
            // is reported; otherwise the seat is freed and the customer walks out.
            if (GameManagerScript.DontLoseCustomers[GameManagerScript.currentLevel - 1] != -1) {
                _customerManager.loseCustomersADD(this.transform.position);
            }
            else {
                _customerManager.ResetPointsForNext(mySeat, this);
                LeaveNow();
            }
        }
    }

    /// <summary>
    /// Order count and recipe IDs come from per-level tables indexed by currentLevel - 1.
    /// Random.Range with ints excludes its upper bound, hence the + 1: with LimitItems 3 a customer
    /// gets 1 to 3 orders. orderItems needs at least as many slots as the largest count.
    /// </summary>
    void Init() {
        int currentLevel = GameManagerScript.currentLevel;

        Debug.Log("Category Number == " + GameManagerScript.categoryNum);

        if (GameManagerScript.categoryNum == 1) {
            // Tutorial customers get exactly one order, scripted by tutorial step: step 0 asks for
            // recipe 5, and step 6 starts the juice tutorial and asks for recipe 3.
            if (PlayerPrefs.GetInt("TutorialDone") == 0) {
                int MaxOrders = 1;
                for (int i = 0; i < MaxOrders; i++) {
                    int randomOrder = 0;

                    if (_tutorialScript.tutorialCount == 0)
                    {
                        randomOrder = 5;
                    }
                    else if (_tutorialScript.tutorialCount == 6)
                    {
                        _customerManager.tutorialJuice();
                        randomOrder = 3;
                    }
                    else
                    {
                        randomOrder = Random.Range(1, GameManagerScript.LimitTotalRecipes[currentLevel - 1] + 1);
                    }

                    orderItems[i].GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Orders/Order" + randomOrder);
                    orderItems[i].SetActive(true);
                    ordersList.Add(randomOrder);
                    orderIndex.Add(i);
                }

            }
            else {
                int maxOrders = Random.Range(1, GameManagerScript.LimitItems[currentLevel - 1] + 1);

                for (int i = 0; i < maxOrders; i++) {
                    int randomOrder = Random.Range(1, GameManagerScript.LimitTotalRecipes[currentLevel - 1] + 1);
                    orderItems[i].GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Orders/Order" + randomOrder);
                    orderItems[i].SetActive(true);
                    ordersList.Add(randomOrder);
                    orderIndex.Add(i);
                }
            }
        }


        else if (GameManagerScript.categoryNum == 2) {
            int maxOrders = Random.Range(1, GameManagerScript.LimitItems[currentLevel - 1] + 1);

            for (int i = 0; i < maxOrders; i++) {
                int randomOrder = Random.Range(1, GameManagerScript.LimitTotalRecipes[currentLevel - 1] + 1);
                orderItems[i].GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("BurgersRecipeItems/Order" + randomOrder);
                orderItems[i].SetActive(true);
                ordersList.Add(randomOrder);
                orderIndex.Add(i);
            }
        }


        else if (GameManagerScript.categoryNum == 3) {
            int maxOrders = Random.Range(1, GameManagerScript.LimitItems[currentLevel - 1] + 1);

            for (int i = 0; i < maxOrders; i++) {
                // Pasta recipes are bounded by a saved limit instead of the per-level recipe
                // table.
                int randomOrder = Random.Range(1, PlayerPrefs.GetInt("PastaRecipeLimit") + 1);
                orderItems[i].GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("PastaRecipeOrders/Order" + randomOrder);
                orderItems[i].SetActive(true);
                ordersList.Add(randomOrder);
                orderIndex.Add(i);
            }
        }
    }

    /// <summary>
    /// Registers with the manager on its first frame, but OrderMatching ignores it until isOnSeat
    /// is set.
    /// </summary>
    IEnumerator GoToSeat() {
        timeVarience = Random.value;
        while (!isOnSeat) {
            if (!isCustomerAdd) {
                isCustomerAdd = true;
                _customerManager.CurrentlyAvailableCustomers.Add(this);
            }
            if (!GameManagerScript.PauseGameplay) {
                // Moves right at 4 units per second while bobbing around startingPosition.y with
                // an amplitude of 1/8; nothing moves while gameplay is paused.
                transform.position = new Vector3(transform.position.x + Time.deltaTime * speed, startingPosition.y + Mathf.Sin((Time.time + timeVarience) * 10) / 8, transform.position.z);
                if (transform.position.x >= destination.x) {
                    isOnSeat = true;
                    GetComponent<SpriteRenderer>().sortingLayerName = "Default";
                    transform.GetChild(0).GetComponent<SpriteRenderer>().sortingLayerName = "Default";
                    // Re-enables spawning only once this customer is seated, so customers walk in
                    // one at a time.
                    _customerManager.canCreateNewCustomer = true;
                    transform.position = new Vector3(transform.position.x, startingPosition.y, transform.position.z);

                    iTween.ScaleTo(popup.gameObject, iTween.Hash("time", 0.3f, "scale", Vector3.one, "easeType", iTween.EaseType.easeOutBack));

                    _customerManager.setCustomersText();
                    // Waits out the 0.3 s popup tween before the countdown starts.
                    yield return new WaitForSeconds(0.3f);

                    StartCoroutine("PatienceBar");
                    yield break;
                }
            }
            yield return 0;
        }
    }

    /// <summary>
    /// Called by CustomersManager.OrderMatching when the last order is delivered. With no likes
    /// target every served customer is happy. Otherwise stars are still scored, but the Happy
    /// trigger and a like need at least half the patience left, for example 15 of 30.
    /// </summary>
    public void ServeDone() {
        StopCoroutine("PatienceBar");
        _customerManager.customerHandleCount();

        if (GameManagerScript.Target_LikesCustomers[GameManagerScript.currentLevel - 1] == -1) {
            transform.GetChild(0).GetComponent<Animator>().SetTrigger("Happy");
            starsFind();
        }
        else {
            starsFind();
            if (currentCustomerPatience >= customerPatience / 2) {
                transform.GetChild(0).GetComponent<Animator>().SetTrigger("Happy");
                _customerManager.LikesCustomersADD();
            }
        }

        

        LeaveNow();
    }

    /// <summary>
    /// Stars follow the remaining thirds of patience. With customerPatience 30, more than 20 left
    /// gives 3, more than 10 gives 2, more than 0 gives 1, and none otherwise.
    /// </summary>
    void starsFind() {
        float oneThird = customerPatience / 3;

        if (currentCustomerPatience > oneThird * 2) {
            _customerManager.starsADD(3); //3 Stars are granted
        }
        else if (currentCustomerPatience > oneThird) {
            _customerManager.starsADD(2); // 2 Stars
        }
        else if (currentCustomerPatience > 0) {
            _customerManager.starsADD(1); // 1 Star
        }
    }

    public void LeaveNow() {
        StartCoroutine(Leave());
    }

    IEnumerator Leave() {

        // In the tutorial, the first departure re-enables the tutorial's customer flow and clears
        // customerBool, which lets CustomersManager.Update spawn the next tutorial customer.
        if (PlayerPrefs.GetInt("TutorialDone") == 0 && !_tutorialScript.CustomerEnable)
        {
            _tutorialScript.CustomerEnable = true;
            _tutorialScript.customerBool = false;
        }


        yield return new WaitForSeconds(0.5f);
        iTween.ScaleTo(popup.gameObject, iTween.Hash("time", 0.3f, "scale", Vector3.zero, "easeType", iTween.EaseType.easeInBack));
        GetComponent<SpriteRenderer>().sortingLayerName = "CustomerOut";
        transform.GetChild(0).GetComponent<SpriteRenderer>().sortingLayerName = "CustomerOut";
        yield return new WaitForSeconds(1.5f);

        // If another Leave run got here first, this one stops, so the walk-out and
        // IsLastCustomerLeave happen once.
        if (isLeaving) {
            yield break;
        }
        isLeaving = true;

        // Walks right at 6 units per second, 0.25 below seat height, and reports the departure
        // just before destroying itself at x 10; this loop does not check pause.
        while (transform.position.x < 10) {
            transform.position = new Vector3(transform.position.x + Time.deltaTime * moveOutSpeed, (startingPosition.y - 0.25f) + Mathf.Sin(Time.time * 10) / 8, transform.position.z);
            if (transform.position.x >= 10) {
                _customerManager.IsLastCustomerLeave();
                Destroy(gameObject);
                yield break;
            }
            yield return 0;
        }
    }
}
