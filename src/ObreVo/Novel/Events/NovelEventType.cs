/*
 * Novel event codes grouped by range: text blocks 1–3, player 100, actors 200s, card 250,
 * locations 300s, tutorial 350, shakes, rewind and time 400s, choices 500s, objects 550s, defender
 * 600s, waits 1000s, continue 1400; no member is 0, so the default matches none.
 */
namespace ObreVo.Novel.Events
{
    public enum NovelEventType
    {
        TextBlockShow = 1,
        TextBlockHide = 2,
        TextBlockChangeText = 3,

        InitPlayer = 100,
        ActorShow = 200,
        ActorHide = 201,
        ActorChangeEmotion = 202,

        CardTransition = 250,

        LocationChange = 300,
        LocationMove = 301,
        LocationAnimate = 302,

        Tutorial = 350,

        LocationShakeStart = 400,
        LocationShakeStop = 401,
        ActorShake = 402,

        ShakeText = 403,

        Rewind = 404,

        TimeGo = 405,

        ChoiceShow = 500,
        ChoiceHide = 501,

        ShowObject = 550,
        HideObject = 551,


        DefenderShow = 600,
        DefenderHide = 601,

        WaitContinueTouch = 1000,
        WaitMakeChoice = 1001,

        ContinueStory = 1400,
    }
}
