/*
 * Shows one car's preview with a lock overlay and a selection highlight, and a click makes its car
 * the Garage's current car. CarListView sets number and calls LoadData. The garage field is never
 * looked up here, so it must be assigned before any click.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using LitJson;
using milaTor.Behaviors;
using DarkTonic.MasterAudio;

public class CarPreviewButton : MonoBehaviour
{
    public Image carView;
    public GameObject lockObj;
    public GameDataEditor.GDECarData data;
    public Button clickButton;
    public Garage garage;
    public int number;
    public Image choosedImage;

    private void Start()
    {
        NotificationCenter.DefaultCenter.AddObserver(this, "SetUnChoosed");       
        LoadIcon();
        NotificationCenter.DefaultCenter.AddObserver(this, "FreshButtonState");
    }

    public void LoadData(GameDataEditor.GDECarData _data)
    {
        data = _data;
        // The lock overlay is shown exactly when the car is not unlocked.
        SetLock(!data.isunlcok);
    }

    public void OnClick()
    {
        SetChoosed();
        MasterAudio.PlaySound("Menu_Click01");
        if (data.isunlcok)
        {
            garage.nowCar = number;
            garage.FreashPage();
           
        }
        else
        {
            garage.nowCar = number;
            garage.FreashPage();
            FindObjectOfType<UnlockAnimate>().shake();
        }
        // Posting SetUnChoosed to the observers clears the other buttons' highlights, so
        // SetChoosed runs again afterwards to keep this button marked.
        NotificationCenter.DefaultCenter.PostNotification(this, "SetUnChoosed");
        SetChoosed();
    }

    [ContextMenu("SetChoosed")]
    public void SetChoosed()
    {
        choosedImage.gameObject.SetActive(true);
    }

    public void SetUnChoosed()
    {
        choosedImage.gameObject.SetActive(false);
    }

    private void SetLock(bool setLock)
    {
        lockObj.SetActive(setLock);

    }

    public void LoadIcon()
    {

    }

}
