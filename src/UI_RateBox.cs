/*
 * Rating dialog that wires yes and no buttons and gives each star child a pop-in scale animation.
 * Yes first opens the store ratings page for the build, then either button marks rating done,
 * reports its result to the callback from SetCallback, and hides the dialog. A callback left unset
 * is skipped.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class UI_RateBox : UI_Screen_Base
{
    // callback info
    UIController.DialogResultDelegate callback;

    public override void InitScreen()
    {

        SetControllerInitialSelection();

        ResetPosition();



        AddButtonGOChild( gameObject, "btn_yes", YesPressed);
        AddButtonGOChild( gameObject, "btn_no", NoPressed);

        // add animations
        AddAnimToLevelButton("Star1", 0);
        AddAnimToLevelButton("Star2", 0);
        AddAnimToLevelButton("Star3", 0);
        AddAnimToLevelButton("Star4", 0);
        AddAnimToLevelButton("Star5", 0);
    }

    void AddAnimToLevelButton(string name, int index)
    {
        // A star child that is not found gets no animation.
        GameObject childGO = TNUtils.GetChildGO(gameObject, name);
        if (childGO != null)
            AddAnimToLevelButton(childGO, index);
    }

    void AddAnimToLevelButton(GameObject go, int index)
    {
        // Each index delays the pop by 0.3 s. With index 0, scale is 0 at t=0, overshoots to 1.2
        // at 0.3 s and settles at 1.0 at 0.4 s. Index 2 would start at 0.6 s.
        float startTime = index * 0.3f;
        
        List<Keyframe> list = new List<Keyframe>();
        list.Add(new Keyframe(0f + 0.0f, 0.0f));
        list.Add(new Keyframe(startTime + 0.0f, 0.0f));
        list.Add(new Keyframe(startTime + 0.3f, 1.2f));
        list.Add(new Keyframe(startTime + 0.4f, 1.0f));
        Keyframe[] scaleKeys = list.ToArray();
        // Only x and y are animated, so z scale keeps its value.
        string[] scaleProps = new string[] { "localScale.x", "localScale.y" };
        Animation anim = CreateAnimTool.AddAnim("comeon", go, scaleKeys, scaleProps, WrapMode.Once);
        anim.Play("comeon");
    }

    public void SetCallback(UIController.DialogResultDelegate _callback)
    {
        callback = _callback;
    }

    public void YesPressed(GameObject go)
    {
        DoStoreRatings();

        GameVars.RatingDone();

        if (callback != null)
            callback(UIController.DialogResult.Yes);

        gameObject.SetActive(false);
    }

    public void NoPressed(GameObject go)
    {
        GameVars.RatingDone();

        if (callback != null)
            callback(UIController.DialogResult.No);

        gameObject.SetActive(false);
    }

    void DoStoreRatings()
    {
        // The two store checks are independent, so each one that reports true opens its URL.
        if (SKUHelper.IsGooglePlay())
        {
            Application.OpenURL(AppInfo.GooglePlay_Ratings_URL);
        }

        if (SKUHelper.IsAmazon())
        {
            Application.OpenURL(AppInfo.Amazon_Ratings_URL);
        }
    }
}
