/*
 * One leaderboard row: Awake caches the child labels and icon objects, Init shows a placeholder
 * rank with a zero score, and SetMyItem fills in a player's entry.
 */
using welvabex;
using UnityEngine;

public class RankItem : MonoBehaviour
{
    private UILabel index_t;
    private UILabel nickName_t;
    private UILabel score_t;
    private UISprite icon_sprite;
    private GameObject manSprite;
    private GameObject womanSprite;
    private Transform myTransform;
    /// <summary>
    /// The child paths must match the row's hierarchy, since a missing child throws here.
    /// </summary>
    private void Awake()
    {
        myTransform = transform;
        index_t = myTransform.Find("index").GetComponent<UILabel>();
        nickName_t = myTransform.Find("nickName").GetComponent<UILabel>();
        score_t = myTransform.Find("score").GetComponent<UILabel>();
        manSprite = myTransform.Find("icon/icon_m").gameObject;
        womanSprite = myTransform.Find("icon/icon_w").gameObject;
    }

    /// <summary>
    /// Ranks display 1-based; a head_id of "0" shows the man icon and any other value the woman
    /// icon.
    /// </summary>
    public void SetMyItem(GameRankUserInfo _info, int _index)
    {
        index_t.text = (_index + 1).ToString();
        nickName_t.text = _info.user_name;
        score_t.text = _info.score;
        manSprite.SetActive(_info.head_id == "0");
        womanSprite.SetActive(_info.head_id != "0");
    }
    public void Init(int _index)
    {
        index_t.text = (_index + 1).ToString();
        score_t.text = "0";
        manSprite.SetActive(true);
        womanSprite.SetActive(false);
    }
}
