/*
 * Lifecycle contract for game modules: initialize, start, release and per-frame update with a time
 * delta.
 */
using UnityEngine;


public interface IModule{
    void Init();
    void Start();
    void Release();
    void DoUpdate(float dt);
}
