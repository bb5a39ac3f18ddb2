/*
 * Builds one preview button per car in the Garage's car list, keeps their lock state in step with
 * the data, and turns a drag-selected index into the Garage's current car. Awake takes the list
 * from Garage, creates the buttons and sets the drag page limit. Button i in ButtonList always
 * pairs with cars[i].
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;
using DarkTonic.MasterAudio;

public class CarListView : milaTor.Widget.Widget
{
	public LevelListMaker carButtonsMaker;
	public CarButtonDrag carButtonDrag;
    public List<GameDataEditor.GDECarData> cars = new List<GameDataEditor.GDECarData>();
    public List<GameObject> ButtonList;

    private Garage garage;
   
    protected override void Awake()
    {
        cars = FindObjectOfType<Garage>().cars;
        CreatCarView();
        garage = FindObjectOfType<Garage>();
        // There is one drag page per car, so five cars give a maxPage of 5.
        carButtonDrag.maxPage = cars.Count;
        NotificationCenter.DefaultCenter.AddObserver(this, "FreshButtonState");
    }

    private void OnDestroy()
    {
        DestroyWidget();
    }
    public void CreatCarView()
    {
        ButtonList = carButtonsMaker.MakeList(cars.Count);
        for (int i=0; i < ButtonList.Count; i++)
        {
            ButtonList[i].GetComponent<CarPreviewButton>().number = i;
            ButtonList[i].GetComponent<CarPreviewButton>().LoadData(cars[i]);
        }
    }

    public void FreshButtonState()
    {
        for (int i = 0; i < ButtonList.Count; i++)
        {
            ButtonList[i].GetComponent<CarPreviewButton>().LoadData(cars[i]);
        }
    }

    public void DragEnd(int number)
    {
        MasterAudio.PlaySound("Menu_Click01");
        // Whether or not the car is unlocked, it becomes the current car; a locked car also
        // triggers the unlock shake animation.
        if (cars[number].isunlcok)
        {
            garage.nowCar = number;
        }
        else
        {
            garage.nowCar = number;
            FindObjectOfType<UnlockAnimate>().shake();
        }
        garage.FreashPage();
    }

}
