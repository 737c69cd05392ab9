// Stand-in for the PlayMaker actions the mods name, with the fields they touch.
namespace HutongGames.PlayMaker.Actions
{
    public class AddToFsmInt : FsmStateAction { }

    public class SetRotation : FsmStateAction
    {
        public FsmFloat zAngle = new FsmFloat();
    }

    public class GetChild : FsmStateAction
    {
        public FsmString childName = new FsmString();
    }

    public class GameObjectIsNull : FsmStateAction { }

    public class MasterAudioPlaySound : FsmStateAction
    {
        public FsmFloat volume = new FsmFloat { Value = 1 };
    }
}
