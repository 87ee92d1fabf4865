/*
 * Holds the effectors in a Collection that callers read through EffectorList and change in place,
 * since the property exposes the list itself.
 */
using System.Collections.ObjectModel;
using NextMIDI110;

namespace NextMIDI_110
{
    /// <summary>
    /// エフェクタのコレクションクラスです
    /// </summary>
    public class EffectorManager : IEffectorManager
    {
        public Collection<IEffector> EffectorList
        {
            get { return p_EffectorList; }
        }

        Collection<IEffector> p_EffectorList = new Collection<IEffector>();
    }
}
