/*
 * FriendInfo pairs a friend's player record with a fixed-size ring buffer of chat messages. Add
 * writes at currentIndex, moves it forward modulo capacity and raises count until it reaches
 * capacity. Once the buffer is full, each Add overwrites the oldest entry. Get and GetAllItems
 * read newest-first; GetAllItemsFromOldToNew reads oldest-first.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class FriendInfo
{
    /// <summary>
    /// Capacity comes from ChatManager's MaxMessages when the object is built, so that instance
    /// must exist then.
    /// </summary>
    public CircularBuffer<ChatMessageInfo> FriendMessage = new CircularBuffer<ChatMessageInfo>(Manager<ChatManager>.Instance.MaxMessages);
    public Proto_PlayerInfo player;
}

public class CircularBuffer<T>
{
    private readonly List<T> buffer;
    private int currentIndex;
    private readonly int capacity;
    private int count;

    /// <summary>
    /// 队列当前数量
    /// </summary>
    public int Count
    {
        get { return count; }
    }

    /// <summary>
    /// 构造函数
    /// </summary>
    /// <param name="capacity">最大元素数量，类型需要与初始化类型保持一致</param>
    public CircularBuffer(int capacity)
    {
        this.capacity = capacity;
        // Fills capacity default slots so that indexed assignment in Add works. Capacity must be
        // positive, because the modulo in Add throws on zero.
        buffer = new List<T>(new T[capacity]);
        currentIndex = 0;
        count = 0;
    }

    /// <summary>
    /// 消除元素
    /// </summary>
    public void Clear()
    {
        // Resets only the counters; old references stay in their slots until overwritten.
        currentIndex = 0;
        count = 0;
    }

    /// <summary>
    /// 添加元素
    /// </summary>
    public void Add(T item)
    {
        buffer[currentIndex] = item;
        // Example with capacity 3: after adding A, B, C, D the slots are [D, B, C], currentIndex
        // is 1 and count is 3.
        currentIndex = (currentIndex + 1) % capacity;
        if (count < capacity)
        {
            count++;
        }
    }

    /// <summary>
    /// 读取对象
    /// </summary>
    /// <param name="index">读取的位置，类型需与初始化类型一致</param>
    public T Get(int index)
    {
        if (index < 0 || index >= capacity) throw new IndexOutOfRangeException();
        // Index 0 is the newest item. In the example, Get(0) computes (1+3-1-0)%3 = 0, giving D,
        // and Get(2) computes 1, giving B. Bounds are checked against capacity, not count, so
        // indices at or past count return default slots.
        int actualIndex = (currentIndex + capacity - 1 - index) % capacity;
        return buffer[actualIndex];
    }

    public IEnumerable<T> GetAllItems()
    {
        // 如果 count 小于 capacity，则表示队列初始状态
        // 这种状态下只遍历已经存储的所有的项目
        // 否则，遍历整个队列（从 currentIndex 往后数）
        int allItemCount = count < capacity ? count : capacity;
        for (int i = 0; i < allItemCount; i++)
        {
            // 往前遍历计算项的正确索引
            int actualIndex = (currentIndex + capacity - 1 - i) % capacity;
            yield return buffer[actualIndex];
        }
    }

    public IEnumerable<T> GetAllItemsFromOldToNew()
    {
        int allItemCount = count < capacity ? count : capacity;
        for (int i = 0; i < allItemCount; i++)
        {
            // Before the buffer wraps, the oldest item is in slot 0. After that it sits at
            // currentIndex: [D, B, C] with currentIndex 1 yields B, C, D.
            if (count < capacity)
            {
                yield return buffer[i];
            }
            else
            {
                int actualIndex = (currentIndex + i) % capacity;
                yield return buffer[actualIndex];
            }
        }
    }
}
