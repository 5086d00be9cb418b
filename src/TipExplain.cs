/*
 * Shows an explanation text loaded from the base_explain row whose eid is the view's int data, and
 * re-shows the ResetHero model on destroy if it is active.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TipExplain : UIViewController<int>
{
  [SerializeField]
  private Text txtContent;
  public override void UpdateUI () {
    base.UpdateUI();
    Base_explain explain = Singleton.Instance.DBH.SelectFirstDB<Base_explain>("base_explain", "eid=" + data, String.Empty);
    txtContent.text = FormatData(explain.content, explain.eid);
  }
  string FormatData (string s, int eid) {
    // Only eid 12 is templated. For a base_point_exchange row with id 3, num 100 and exchange 5,
    // "#num3$" becomes 100 and "#exchange3$" becomes 5; other texts are returned as stored.
    switch (eid) {
      case 12:
        List<Base_point_exchange> base_point_exchanges = Singleton.Instance.DBH.SelectDB<Base_point_exchange>("base_point_exchange", string.Empty, string.Empty);
        for (int i = 0; i < base_point_exchanges.Count; i++) {
          int id = base_point_exchanges[i].id;
          int num = base_point_exchanges[i].num;
          int exchange = base_point_exchanges[i].exchange;
          s = s.Replace("#num" + id.ToString() + "$", num.ToString());
          s = s.Replace("#exchange" + id.ToString() + "$", exchange.ToString());
        }
        break;
    }
    return s;
  }
  private void OnDestroy () {
    if (ResetHero.Instance != null && ResetHero.Instance.gameObject.activeSelf) {
      ResetHero.Instance.showHideModel(true);
    }
  }
}
