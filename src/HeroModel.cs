using System;
using UnityEngine;

/// <summary>
/// The model of a hero, with its mount and dress; onLoadModelComplete is told when a new hero has
/// loaded.
/// </summary>
public class HeroModel : UIDataController<User_pet>
{
    public HeroLoadType loadType;
    public Action<HeroModel> onLoadModelComplete;
    public Base_ride ride;
    public Base_dress dress;

    public override void UpdateUI()
    {
        if (onLoadModelComplete != null)
        {
            onLoadModelComplete(this);
        }
    }

    public void SetRideByBaseRide(Base_ride baseRide, Action onComplete)
    {
        ride = baseRide;
        if (onComplete != null)
        {
            onComplete();
        }
    }

    public void SetDress(Base_dress baseDress)
    {
        dress = baseDress;
    }
}
