using System;
using UnityEngine;

public class ShowRoom : MonoBehaviour
{

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.RightArrow))
        {
            Next();
        }

        if (Input.GetKeyDown(KeyCode.LeftArrow))
        {
            Previous();
        }
    }

    private int _index;

    /// <summary>
    /// 次へ
    /// </summary>
    public void Next()
    {
        // Hide the current child before moving the index, so these methods leave only one child
        // shown at a time.
        transform.GetChild(_index).gameObject.SetActive(false);
        _index += 1;

        // Wraps past either end. With 3 children, index 3 becomes 0.
        _index = WrapIndex(_index, 0, transform.childCount - 1);
        transform.GetChild(_index).gameObject.SetActive(true);
    }

    /// <summary>
    /// 前へ
    /// </summary>
    public void Previous()
    {
        transform.GetChild(_index).gameObject.SetActive(false);
        _index -= 1;

        // With 3 children, index -1 becomes 2.
        _index = WrapIndex(_index, 0, transform.childCount - 1);
        transform.GetChild(_index).gameObject.SetActive(true);
    }

    /// <summary>
    /// 現在値を最小値から最大値に収める
    /// </summary>
    /// <param name="currentValue">現在値</param>
    /// <param name="min">最小値</param>
    /// <param name="max">最大値</param>
    private static int WrapIndex(int currentValue, int min, int max)
    {
        // WrapIndex expects min <= max, so the transform needs at least one child.
        var length = max - min + 1;

        if (currentValue < min)
        {
            var value = Math.Abs(currentValue) - Math.Abs(min);

            value = (value - 1) % length + 1;

            currentValue = max + 1 - value;
        }
        else if (currentValue > max)
        {
            var value = Math.Abs(Math.Abs(currentValue) - Math.Abs(max));

            value = (value - 1) % length + 1;

            currentValue = min - 1 + value;
        }

        return currentValue;
    }
}
