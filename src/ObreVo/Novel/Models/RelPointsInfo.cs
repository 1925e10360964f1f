/*
 * Maps a count of relationship points to a relation type and to a status sprite. relationTypes is
 * scanned in array order, and the first entry whose topValue is at least the points wins. The
 * entries therefore need ascending topValue, and points above every entry give RelationType.None.
 * GetStatusSprite returns the first sprite matching that type, or null.
 */
using UnityEngine;
using Engine.Unity.Core.Mathl;

namespace ObreVo.Novel.Models
{
    [System.Serializable]
    public class RelationInfo
    {
        public RelationType type;
        /// <summary>
        /// Inclusive upper bound of points for this type.
        /// </summary>
        public int topValue;
    }
    
    [System.Serializable]
    public class SpriteType
    {
        public RelationType type;
        public Sprite sprite;
    } 
    
    public class RelPointsInfo : ScriptableObject
    {
        public RangeInteger relationRange = new RangeInteger(0, 25);
        public RelationInfo[] relationTypes;
        public SpriteType[] statusSprites;

        /// <summary>
        /// With top values 5, 15, 25, 10 points returns the second type and 30 points returns None.
        /// </summary>
        public RelationType GetRelationType(int relPoints)
        {
            foreach (var relationInfo in relationTypes)
            {
                if (relPoints <= relationInfo.topValue)
                {
                    return relationInfo.type;
                }
            }

            return RelationType.None;
        }
        
        public Sprite GetStatusSprite(int relPoints)
        {
            var relationType = GetRelationType(relPoints);
         
            for (int i = 0; i < statusSprites.Length; i++)
            {
                if (statusSprites[i].type == relationType)
                {
                    return statusSprites[i].sprite;
                }
            }

            return null;
        }
        
    }
    
    
}
