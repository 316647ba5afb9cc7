/*
 * Carries the trigger scene passed to the Show overloads that take parameters. It is a plain data
 * holder, and no value in it is checked.
 */
namespace FenvaDex.Union
{
    public class LGShowAdParams
    {
        /// <summary>
        /// 触发场景类型
        /// </summary>
        public LGRitScenesType RitScenesType;
        
        /// <summary>
        /// 自定义场景，需要RitScenesType = LGRitScenesType.CUSTOMIZE_SCENES，即APP通过自定义的广告场景来展示广告，比如打怪掉落的时候自定义为"killMonster"
        /// </summary>
        public string CustomRitScenes;
    }
}
