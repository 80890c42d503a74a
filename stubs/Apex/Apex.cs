// Stand-in for Apex Path: a message bus (GameServices.messageBus) and a steerable unit that walks its
// GameObject straight to each MoveTo destination at SpeedComponent.maximumSpeed and, on arrival, posts a
// DestinationReached UnitNavigationEventMessage.
using System.Collections.Generic;
using UnityEngine;
using Apex.Messages;
using Apex.Services;

namespace Apex
{
	public static class ComponentExtensions
	{
		public static T As<T>(this Component c) where T : class { return c.GetComponent<T>(); }
	}
}

namespace Apex.Messages
{
	public interface IHandleMessage<T>
	{
		void Handle(T message);
	}

	public class UnitNavigationEventMessage
	{
		public enum Event { DestinationReached, StoppedNoRouteExists, StoppedDestinationBlocked, StoppedRequestDecayed, Stuck, StoppedUnitOutsideGrid }
		public GameObject entity;
		public Event eventCode;
	}
}

namespace Apex.Services
{
	public class MessageBus
	{
		static class Handlers<T> { public static readonly List<IHandleMessage<T>> list = new List<IHandleMessage<T>>(); }

		public void Subscribe<T>(IHandleMessage<T> handler) { if (!Handlers<T>.list.Contains(handler)) Handlers<T>.list.Add(handler); }
		public void Unsubscribe<T>(IHandleMessage<T> handler) { Handlers<T>.list.Remove(handler); }
		public void Post<T>(T message) { foreach (IHandleMessage<T> h in Handlers<T>.list.ToArray()) h.Handle(message); }
	}

	public static class GameServices
	{
		public static readonly MessageBus messageBus = new MessageBus();
	}
}

namespace Apex.Steering
{
	public class WaypointList : List<Vector3>
	{
		public int count { get { return Count; } }
	}

	public interface IMovable
	{
		WaypointList currentWaypoints { get; }
		void MoveTo(Vector3 position, bool append);
	}

	public class SpeedComponent : MonoBehaviour
	{
		public float maximumSpeed = 1, maximumAngularSpeed, maxAcceleration, maxDeceleration, maxAngularAcceleration;
	}

	[RequireComponent(typeof(SpeedComponent))]
	public class SteerableUnitComponent : MonoBehaviour, IMovable
	{
		readonly WaypointList waypoints = new WaypointList();
		public WaypointList currentWaypoints { get { return waypoints; } }

		public void MoveTo(Vector3 position, bool append)
		{
			if (!append) waypoints.Clear();
			waypoints.Add(position);
		}

		void Update()
		{
			if (waypoints.count == 0) return;
			Vector3 p = Vector3.MoveTowards(transform.position, waypoints[0], GetComponent<SpeedComponent>().maximumSpeed * Time.deltaTime);
			transform.position = p;
			if (p != waypoints[0]) return;
			waypoints.RemoveAt(0);
			// DestinationReached is the only event this stub posts, once the last waypoint is
			// reached; Apex Path also posts the stop and stuck codes when a route fails, so
			// handlers for those never run here.
			if (waypoints.count == 0)
				GameServices.messageBus.Post(new UnitNavigationEventMessage { entity = gameObject, eventCode = UnitNavigationEventMessage.Event.DestinationReached });
		}
	}
}

namespace Apex.WorldGeometry
{
	public interface IHeightMap { }
}
