/*
 * Stores advertisement settings as an editor-created asset: a game id, pro and test flags,
 * show-on-start, and a delay defaulting to 120.
 */
using UnityEngine;

namespace RENNOTIA
{
    [CreateAssetMenu(fileName = "Advertisement", menuName = "RENNOTIA Team/Advertisement/AdvertisementSO", order = 1)]
    public class AdvertisementSO : ScriptableObject
    {
        public bool isPro = false;

        public string gameId = string.Empty;

        public bool isTest = true;

        public bool showOnStart = true;

        public float showAdAfter = 120f;
    }
}
