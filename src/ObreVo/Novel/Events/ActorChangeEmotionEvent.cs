/*
 * Novel event that switches an actor view to a given emotion. Construct stores both values, and
 * InvokeAsync applies the change synchronously and returns an already completed task.
 */
using System.Threading.Tasks;
using Engine.Unity.Component;
using ObreVo.Models;
using ObreVo.Novel.UI;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace ObreVo.Novel.Events
{
	public class ActorChangeEmotionEvent : NovelEvent
	{
		public ActorNovelView actorView;
		public EmotionModel emotion;
		
		public void Construct(ActorNovelView actorView, EmotionModel emotion)
		{
			this.actorView = actorView;
			this.emotion = emotion;
		}

		public override Task InvokeAsync()
		{
			actorView.ChangeEmotion(emotion);
			return Task.CompletedTask;
		}
	}
}
