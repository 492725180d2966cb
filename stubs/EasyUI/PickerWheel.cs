// Stand-in for the EasyUI prize wheel asset: picks a piece at random, without drawing the wheel.
using System.Collections;
using UnityEngine;
using UnityEngine.Events;

namespace EasyUI.PickerWheelUI
{
    public class WheelPiece
    {
        public string Label;
        public int Amount;
    }

    public class PickerWheel : MonoBehaviour
    {
        public WheelPiece[] wheelPieces = new WheelPiece[0];
        public float spinDuration = 3;

        UnityAction onSpinStart;
        UnityAction<WheelPiece> onSpinEnd;

        public void OnSpinStart(UnityAction action) => onSpinStart = action;

        public void OnSpinEnd(UnityAction<WheelPiece> action) => onSpinEnd = action;

        public void Spin()
        {
            onSpinStart?.Invoke();
            StartCoroutine(Spinning(wheelPieces[Random.Range(0, wheelPieces.Length)]));
        }

        IEnumerator Spinning(WheelPiece piece)
        {
            yield return new WaitForSeconds(spinDuration);
            onSpinEnd?.Invoke(piece);
        }
    }
}
