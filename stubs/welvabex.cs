// Stand-in for the welvabex SDK (ads, analytics, and the game's rank and goods server). The server
// keeps this machine's one player in memory: goods per game and goods id, and the best score per game.
// Ads are always ready and play at once; analytics events are printed.
using System;
using System.Collections.Generic;

namespace welvabex
{
    public delegate void OpenAdResultCallback(bool isSuccess);
    public delegate void OnAdRewardCallback();
    public delegate void OnAdCloseCallback();
    public delegate void SubmitRankScoreCallback(int result);

    // An int kept encoded in memory.
    public struct EntryptInt
    {
        readonly int key;
        readonly int encoded;

        EntryptInt(int value)
        {
            key = Environment.TickCount;
            encoded = value ^ key;
        }
        public static implicit operator EntryptInt(int value) => new EntryptInt(value);
        public static implicit operator int(EntryptInt value) => value.encoded ^ value.key;
        public override string ToString() => ((int)this).ToString();
    }

    public class GameRankUserInfo
    {
        public string user_name, score, head_id;
    }

    public static class WelvaBexRank
    {
        static readonly Dictionary<string, int> goods = new Dictionary<string, int>();
        static readonly Dictionary<string, GameRankUserInfo> rows = new Dictionary<string, GameRankUserInfo>();

        public static int getSelfGoods(string gameId, int goodsId)
        {
            int num;
            goods.TryGetValue(gameId + "/" + goodsId, out num);
            return num;
        }
        public static void setSelfGoods(string gameId, int goodsId, int num) => goods[gameId + "/" + goodsId] = num;
        public static void addSelfGoods(string gameId, int goodsId, int num) => setSelfGoods(gameId, goodsId, getSelfGoods(gameId, goodsId) + num);
        public static void useSelfGoods(string gameId, int goodsId, int num)
        {
            if (getSelfGoods(gameId, goodsId) >= num) addSelfGoods(gameId, goodsId, -num);
        }
        public static void submitRankScore(string gameId, string score, SubmitRankScoreCallback callback)
        {
            GameRankUserInfo self = getSelfInfo(gameId);
            if (!rows.ContainsKey(gameId) || int.Parse(score) > int.Parse(self.score))
            {
                self.score = score;
                rows[gameId] = self;
            }
            callback(0);
        }
        // The ranked rows, best first: the one player's, once a score is submitted.
        public static List<GameRankUserInfo> getRankInfo(string gameId, string period) =>
            rows.ContainsKey(gameId) ? new List<GameRankUserInfo> { rows[gameId] } : new List<GameRankUserInfo>();
        public static GameRankUserInfo getSelfInfo(string gameId)
        {
            GameRankUserInfo row;
            return rows.TryGetValue(gameId, out row) ? row : new GameRankUserInfo { user_name = "player", score = "0", head_id = "0" };
        }
    }

    public static class LyAds
    {
        public static bool isAdReady(string adId) => true;
        public static void openAd(string adId, OpenAdResultCallback onOpen, OnAdRewardCallback onReward = null, OnAdCloseCallback onClose = null)
        {
            onOpen(true);
            onReward?.Invoke();
            onClose?.Invoke();
        }
        public static void closeAllBannerAd() { }
    }

    public static class LyAnalytics
    {
        public static void eventNum(string eventId, Dictionary<string, string> pra = null) =>
            Console.WriteLine("[analytics] " + eventId + " " + string.Join(", ", pra ?? new Dictionary<string, string>()));
        public static void eventValue(string eventId, Dictionary<string, string> pra, int value) => eventNum(eventId + " " + value, pra);
    }
}
