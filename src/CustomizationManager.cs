using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// SkinValue needs an entry for every index of ChildTransform.
/// </summary>
public class CustomizationManager : MonoBehaviour {
  public float speed = 5.0f;
  private float MovingSpeed;
  public RectTransform RootTransform;
  public RectTransform[] ChildTransform;
  public int[] SkinValue;
  public GameObject Btn_Left;
  public GameObject Btn_Right;
  public GameObject Btn_Lock;
  public GameObject SkinPriceImg;
  public Text SkinCost;

  private Vector3 MainObjScale;
  private Vector3 OtherObjScale;
  private RectTransform CurrentObj;
  private RectTransform OtherObj;
  private Vector3 CurrentTransform;
  private Vector3 NextTransform;
  private bool isMoving = false;
  private bool isRight = false;
  private float StartTime;
  private int i = 0;
  private int inc = 0;
  private int coins;
  private string SkinName;

  void Start() {
    // Save keys are this object's name plus the index, e.g. "Skin" and index 2 give "Skin2".
    SkinName = gameObject.name;

    // setting 1st skin to default skin
    PlayerPrefs.SetString(gameObject.name + 0, Constants.UNLOCKED);

    // disabling Skin price image as 1st skin should not be locked
    Btn_Lock.SetActive(false);
    SkinPriceImg.SetActive(false);

    // getting coin
    coins = PlayerPrefs.GetInt(Constants.COINS);

    // forcefully setting button interactable to false as it is the 1st skin
    Btn_Left.GetComponent<Button>().interactable = false;

    MainObjScale = Vector3.one;
    float ScalingFactor = .3f;
    // Skins out of focus show at 30% size.
    OtherObjScale = new Vector3(ScalingFactor, ScalingFactor, ScalingFactor);

    // setting 1st skin scale to 1 initially
    ChildTransform[0].localScale = MainObjScale;
  }

  void Update() {
    if (isMoving) {
      // Elapsed fraction of the slide; with speed 5 it reaches 1 after 0.2 seconds. Lerp clamps
      // it, so late frames land exactly on the target.
      MovingSpeed = (Time.time - StartTime) * speed;
      RootTransform.localPosition = Vector3.Lerp(CurrentTransform, NextTransform, MovingSpeed);

      OtherObj.localScale = Vector3.Lerp(MainObjScale, OtherObjScale, MovingSpeed);
      CurrentObj.localScale = Vector3.Lerp(OtherObjScale, MainObjScale, MovingSpeed);

      if (MovingSpeed >= 1) {
        MovingSpeed = 0;
        isMoving = false;
      }
    }
  }

  public void LeftButton() {
    if (i <= 0)
      Btn_Left.GetComponent<Button>().interactable = false;
    else {
      Btn_Right.GetComponent<Button>().interactable = true;

      SkinCost.text = SkinValue[i - 1].ToString();

      Btn_Lock.SetActive(CheckSkinBoughtOrNot(SkinName + (i - 1)));

      // If the skin is unlocked  
      // then the skin should be selected 
      if (PlayerPrefs.GetString(SkinName + (i - 1)) == Constants.UNLOCKED) {
        PlayerPrefs.SetInt("SELECTED" + SkinName, i - 1);
      }

      // SCALING THE OBJECT
      // A skin still shrinking from an unfinished slide is set to its end scale.
      if (isMoving) OtherObj.localScale = OtherObjScale;
      OtherObj = ChildTransform[i].GetComponent<RectTransform>();
      CurrentObj = ChildTransform[i - 1].GetComponent<RectTransform>();

      CurrentTransform = RootTransform.localPosition;
      // Shifts the root by the negative x of the target child so that child sits at the root's
      // origin, e.g. a child at x=400 moves the root to -400.
      NextTransform = new Vector3(
          -ChildTransform[(i - 1)].localPosition.x, RootTransform.localPosition.y,
          0);
      isMoving = true;
      StartTime = Time.time;
      // Decremented only after the targets are read, because i still names the skin shrinking
      // away.
      i--;
    }
  }

  public void RightButton() {
    if (i >= ChildTransform.Length - 1)
      Btn_Right.GetComponent<Button>().interactable = false;
    else {
      Btn_Left.GetComponent<Button>().interactable = true;

      SkinCost.text = SkinValue[i + 1].ToString();

      Btn_Lock.SetActive(CheckSkinBoughtOrNot(SkinName + (i + 1)));

      // If the skin is unlocked  
      // then the skin should be selected 
      if (PlayerPrefs.GetString(SkinName + (i + 1)) == Constants.UNLOCKED) {
        PlayerPrefs.SetInt("SELECTED" + SkinName, i + 1);
      }

      // SCALING THE OBJECT
      // A skin still shrinking from an unfinished slide is set to its end scale.
      if (isMoving) OtherObj.localScale = OtherObjScale;
      OtherObj = ChildTransform[i].GetComponent<RectTransform>();
      CurrentObj = ChildTransform[i + 1].GetComponent<RectTransform>();

      CurrentTransform = RootTransform.localPosition;
      NextTransform = new Vector3(
          -ChildTransform[(i + 1)].localPosition.x, RootTransform.localPosition.y,
          0);
      isMoving = true;
      StartTime = Time.time;
      i++;
    }
  }
  bool CheckSkinBoughtOrNot(string Skin) {
    if (PlayerPrefs.GetString(Skin) == Constants.UNLOCKED) {
      // Called before i changes, so i here is still the skin being left. A true result means the
      // skin is locked and the buy button should show.
      PlayerPrefs.SetInt("SELECTED" + SkinName, i);
      SkinPriceImg.SetActive(false);
      return false;
    } else {
      SkinPriceImg.SetActive(true);
      return true;
    }
  }

  public void BuyButton() {
    // getting coin
    coins = PlayerPrefs.GetInt(Constants.COINS);

    // A price equal to the balance is enough and leaves 0 coins.
    if (SkinValue[i] <= coins) {
      // setting as selected
      Btn_Lock.SetActive(false);
      SkinPriceImg.SetActive(false);
      PlayerPrefs.SetInt("SELECTED" + SkinName, i);
      PlayerPrefs.SetString(SkinName + i.ToString(), Constants.UNLOCKED);
      PlayerPrefs.SetInt(Constants.COINS, coins - SkinValue[i]);

      // updating coins
      UIManager.Instance.UpdateCoinText();
    }
  }
}
