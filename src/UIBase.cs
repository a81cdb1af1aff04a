/*
 * Base for the panels. On wake it runs Initialize and then RegistEvent. Show activates the object
 * and then calls the optional callback, and subclasses override Show to read their args before
 * calling it.
 */
using UnityEngine;

public delegate void ShowCB();

public abstract class UIBase : MonoBehaviour
{
    private void Awake()
    {
        Initialize();
        RegistEvent();
    }

    public abstract void Initialize();
    public abstract void RegistEvent();
    public abstract void UnInitialize();
    public abstract void UnRegistEvent();

    public virtual void Start()
    {
    }

    public virtual void Show(bool isResident, ShowCB showCB, params object[] args)
    {
        gameObject.SetActive(true);
        if (showCB != null)
        {
            showCB();
        }
    }
}
