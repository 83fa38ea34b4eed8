/*
 * Runs decorative cars around a room's "house" object: SetRoom finds a hidden "car" template and
 * the "start" and "cross" children, then registers a per-tick callback on TimeDriver. Each tick it
 * may spawn a Car between two different start points and advances every live car, disposing those
 * whose UpdatePath reports done. A Car asks the NavMeshAgent for a path once in SetAim, then moves
 * its transform corner by corner itself, alternating Walk and a short Rotate pause and switching
 * its Spine animation to match the heading. The callback unregisters itself once IsShowCar turns
 * false.
 */
using UnityEngine;
using UnityEngine.AI;
using ShineEngine;

public class LteCarControl : Singleton<LteCarControl> {

	private readonly SList<Car> _carList = new SList<Car>();

	private readonly SList<Transform> _startList = new SList<Transform>();

	private readonly SList<Transform> _crossList = new SList<Transform>();

	private RoomEntity _room;
	private Transform _house;
	private Transform _car;
	private int _update;
	private IntList _randomList;

	/// <summary>
	/// Shared gate for spawning, loading points and keeping the tick callback alive; it also
	/// requires the fb state to be active and not quitting.
	/// </summary>
	private bool IsShowCar => _room != null && _room.transform != null && LteFbControl.Instance.IsInLteFb && !LteFbControl.Instance.IsQuitting;


	public void SetRoom(RoomEntity room) {
		// Cancels any earlier callback first so switching rooms never leaves two tick loops
		// driving the same car list.
		ClearUpdate();
		
		_room = room;
		if (_room == null || _room.transform == null) {
			return;
		}

		_house = room.transform.Find("house");
		if (_house == null) {
			return;
		}

		ClearCars();
		_car = _house.Find("car");
		if (_car == null) {
			_house = null;
			return;
		}
		// The template stays inactive; each spawned copy is activated in CreateCar.
		_car.gameObject.SetActive(false);

		LoadStart();
		LoadCross();
		_update = TimeDriver.instance.setUpdate(() => {
			if (!IsShowCar) {
				ClearUpdate();
				return;
			}

			// 刷车
			if (_carList.Count < GGlobal.lteCarMaxCount && _startList.Count > 0) {
				int start = MathUtils.randomInt(_startList.Count);
				// Adds an offset of one or more to start and wraps by the count, so end differs
				// from start while the offset stays below the count; with 4 starts, start 3 and
				// offset 2 give end 1.
				int end = ((start + MathUtils.randomInt(_startList.Count-1) + 1) % _startList.Count);

				Car car = Car.CreateCar(_house, _car, start, end);
				_carList.add(car);
				car.SetPosition(_startList[start].position);
				car.SetAim(_startList[end]);	
			}

			// Iterates backwards so removing a finished car does not shift the cars still to be
			// visited.
			for (int i = _carList.Count - 1; i >= 0; i--) {
				Car car = _carList[i];
				if (car.UpdatePath()) {
					car.Dispose();
					_carList.removeObj(car);
				}
			}
		});
	}

	private void ClearUpdate() {
		// A handle of zero or less means no callback is registered; -1 marks it cleared.
		if (_update <= 0) return;
		
		TimeDriver.instance.clearUpdate(_update);
		_update = -1;
	}
	
	private void ClearCars() {
		foreach (var car in _carList) {
			car.Dispose();
		}
		_carList.clear();
	}
	
	private void LoadStart() {
		_startList.clear();
		if (!IsShowCar) return;
		
		var count = _house.childCount;
		for (int i = 0; i < count; i++) {
			var child = _house.GetChild(i);
			if (child.name.StartsWith("start")) {
				_startList.add(child);
			}
		}
	}
	
	private void LoadCross() {
		_crossList.clear();
		if (!IsShowCar) return;
		
		var count = _house.childCount;
		for (int i = 0; i < count; i++) {
			var child = _house.GetChild(i);
			if (child.name.StartsWith("cross")) {
				_crossList.add(child);
			}
		}
	}

	private class Car{

		private Transform _trans;
		private NavMeshAgent _agent;
		private Transform _aim;
		private float _rotationTime = 1;
		private float _walkSpeed = 1;
		private static readonly string[] Direct = { "zuoshang", "youshang", "youxia", "zuoxia"};
		private static readonly string[] CarColor = { "bai", "cheng", "hong", "huang", "lan", "lv" };
		private int _directIndex = -1;
		private int _colorIndex = -1;
		
		/// <summary>
		/// Stays null until both a heading and a color are chosen, so SetAnimation skips setting a
		/// clip before then.
		/// </summary>
		private string AnimationName {
			get {
				if (_directIndex < 0 || _colorIndex < 0) {
					return null;
				}
				return "kaidong_" + Direct[_directIndex] + "_" + CarColor[_colorIndex];
			}
		}
		
		public static Car CreateCar(Transform house, Component carTemplate, int start, int end) {
			if (carTemplate == null || carTemplate.gameObject == null) {
				return null;
			}
			
			var obj = Object.Instantiate(carTemplate.gameObject, house);
			if (obj == null) {
				return null;
			}

			obj.SetActive(true);
			// Color is fixed at creation; the heading is picked later from the path.
			return new Car(){_trans = obj.transform, _agent = obj.GetComponent<NavMeshAgent>(), _start = start, _end = end, _colorIndex = MathUtils.randomInt(CarColor.Length)};
		}

		public void SetPosition(Vector3 worldPos) {
			if (_trans == null || _agent == null) return;
			_agent.Warp(worldPos);
		}
		
		public void SetAim(Transform aim) {
			if (_trans == null || _agent == null) return;
			_aim = aim;
			NavMeshPath m_NavMeshPath = new NavMeshPath();
			if (_agent.isOnNavMesh) {
				_agent.CalculatePath(aim.position, m_NavMeshPath);
			}
			// Resetting the heading forces the next SetAnimation to reapply the clip even if the
			// new heading matches the old one.
			_directIndex = -1;
			//路径上的角落点  
			_statusEnum = WalkStatusEnum.Walk;
			_currentPathIndex = 0;
			_positionPath = m_NavMeshPath.corners;
			// When the car is off the first corner in both x and z, an extra first point at its
			// own x/z and the corner's height is inserted, and the car snaps to that height; the
			// Rotate state then starts a brief pause before walking.
			if (_positionPath.Length > 1) {
				var currentPos = _trans.position;
				var newPos = Vector3.right * currentPos.x + Vector3.up * _positionPath[0].y + Vector3.forward * currentPos.z;
				if (System.Math.Abs(_positionPath[0].x - currentPos.x) > float.Epsilon &&
				   System.Math.Abs(_positionPath[0].z - currentPos.z) > float.Epsilon) {
					var temp = new Vector3[_positionPath.Length + 1];
					System.Array.Copy(_positionPath, 0, temp, 1, _positionPath.Length);
					_positionPath = temp;
					_positionPath[0] = newPos;
				} 
				_rotationTime = 0.1f;
				_statusEnum = WalkStatusEnum.Rotate;
				_trans.position = newPos;
				_hasWalk = false;
			}
			SetAnimation();
			_lifeTime = 0;
		}

		private void SetAnimation() {
			if (_trans == null || _agent == null || _positionPath == null || _positionPath.Length == 0) {
				return;
			}

			// Needs a next corner to aim at; on the last corner the current animation is kept.
			if (_currentPathIndex + 1 >= _positionPath.Length) {
				return;
			}
			
			int directionIndex;
			// The sign of x and z toward the next corner selects a Direct entry: x>0,z>0 gives 1,
			// x>0 otherwise 2, z>0 otherwise 0, else 3.
			Vector3 isRight = _positionPath[_currentPathIndex + 1] - _trans.position;
			if (isRight.x > 0) {
				directionIndex = isRight.z > 0 ? 1 : 2;
			} else {
				directionIndex = isRight.z > 0 ? 0 : 3;
			}
			
			if (_directIndex != directionIndex) {
				_directIndex = directionIndex;
				var a = _trans.GetComponent<Spine.Unity.SkeletonAnimation>();
				if (a != null) {
					var animationName = AnimationName;
					if (!string.IsNullOrWhiteSpace(animationName)) {
						a.AnimationState.SetAnimation(0, animationName, true);
					}
				}
			}
		}

		private enum WalkStatusEnum{
			Walk = 0,
			Rotate = 1
		}
	
		private const float RotationSpeed = 360;
	
		private float _timeSection;

		private float _lifeTime;

		private bool _hasWalk;
	
		private const string Prefix = "kaidong";
		private int _start;
		private int _end;
		
		private WalkStatusEnum _statusEnum;
		private NavMeshPath _navMeshPath;
		private Vector3[] _positionPath;
		private int _currentPathIndex;
	
	
		/// <summary>
		/// Returns true when the car should be disposed: no aim, walked past the last corner, or
		/// stuck too long. Life time grows before the null checks.
		/// </summary>
		public bool UpdatePath() {
			_lifeTime += Time.deltaTime;

			if (_trans == null || _agent == null) return false;
			
			if (_aim == null) {
				return true;
			}
			
			
			switch (_statusEnum) {
				case WalkStatusEnum.Walk:
					return Walk();
				case WalkStatusEnum.Rotate:
					TickRotate();
					return false;
				default:
					_statusEnum = WalkStatusEnum.Walk;
					return false;
			}
		}
		
		private bool Walk() {
			// With the initial speed of 1 the limit is 100 seconds; after the first walk tick it
			// uses GGlobal.lteCarSpeed, so a speed of 2 gives 50 seconds.
			if (_lifeTime > (100/_walkSpeed)) {
				Ctrl.warnLog($"汽车卡住了 起点:{_start} 终点:{_end}");
				return true;
			}
			
			if (_rotationTime > 0) {
				_statusEnum = WalkStatusEnum.Rotate;
				return false;
			}

			if (_currentPathIndex >= _positionPath.Length) {
				return true;
			}

			if (_currentPathIndex < _positionPath.Length-1) {
				// The first walk tick only applies the configured speed and returns without
				// moving.
				if (!_hasWalk) {
					_walkSpeed = GGlobal.lteCarSpeed;
					_hasWalk = true;
					return false;
				}
				var next = _currentPathIndex + 1;
				var direct = Vector3.Normalize(_positionPath[next] - _positionPath[_currentPathIndex]);
				_trans.position += direct * Time.deltaTime * _walkSpeed;

				
				Vector3 vec1 = (_positionPath[next] - _positionPath[_currentPathIndex]);
				Vector3 vec2 = (_positionPath[next] - _trans.position);
				// A dot product of zero or less means the car has passed the next corner, so a
				// large frame step cannot overshoot it forever.
				var a = Vector3.Dot(vec1, vec2);
				bool isOvertaken = a <= 0;		//反向超过最近点 超出检测拐点
				if ((Vector3.Distance(_trans.position, _positionPath[next])) < 0.1f | isOvertaken) {
					_currentPathIndex++;
					if (_currentPathIndex < _positionPath.Length-1) {
						_rotationTime = 0.1f;
						_statusEnum = WalkStatusEnum.Rotate;
						SetAnimation();
					}
				}
				return false;
			}

			// Reached the final corner: snap the agent onto the target and report done.
			_currentPathIndex++;
			
			_agent.Warp(_aim.position);
			
			return true;
		}
		
		private void TickRotate() {
			if (_trans == null) {
				_statusEnum = WalkStatusEnum.Walk;
				return;
			}
			
			// Time is scaled by RotationSpeed, so a 0.1 pause ends once 0.1/360 seconds pass; at
			// 60 fps a single tick adds about 6 and ends it.
			_timeSection += Time.deltaTime * RotationSpeed;
			if (_timeSection >= _rotationTime) {
				_timeSection = 0;
				_rotationTime = 0;
				_statusEnum = WalkStatusEnum.Walk;
				return;
			}
		}
		
		public void Dispose() {
			// Clearing the transform makes a second Dispose a no-op.
			if (_trans == null) return;

			Object.Destroy(_trans.gameObject);
			_trans = null;
		}
	}
}
