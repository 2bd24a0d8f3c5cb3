// Stand-in for the host application's native core (not the real core): the memory that its
// objects live in, one mapped block. Nothing is freed: a removed item stays readable.
using System;
using System.Runtime.InteropServices;

public static unsafe class Arena
{
    const int Size = 64 << 20;
    const int PROT_READ_WRITE = 3, MAP_PRIVATE_ANONYMOUS = 0x02 | 0x20;

    static byte* s_next, s_end;

    [DllImport("libc")]
    static extern IntPtr mmap(IntPtr addr, UIntPtr length, int prot, int flags, int fd, IntPtr offset);

    /// <summary>A zeroed native object.</summary>
    public static T* New<T>() where T : unmanaged
    {
        return (T*)Alloc(sizeof(T));
    }

    public static void* Alloc(int size)
    {
        if (s_next == null)
        {
            long block = (long)mmap(IntPtr.Zero, (UIntPtr)Size, PROT_READ_WRITE, MAP_PRIVATE_ANONYMOUS, -1, IntPtr.Zero);
            if (block == -1)
                throw new OutOfMemoryException("no memory for the native objects");
            s_next = (byte*)block;
            s_end = s_next + Size;
        }
        size = (size + 15) & ~15;
        if (s_end - s_next < size)
            throw new OutOfMemoryException("the native objects' memory is full");
        void* p = s_next;
        s_next += size;
        return p;
    }

    /// <summary>A native ANSI copy of a string.</summary>
    public static sbyte* Copy(string text)
    {
        IntPtr ansi = Marshal.StringToHGlobalAnsi(text);
        sbyte* copy = Copy((sbyte*)ansi);
        Marshal.FreeHGlobal(ansi);
        return copy;
    }

    public static sbyte* Copy(sbyte* text)
    {
        int length = 0;
        while (text[length] != 0)
            length++;
        sbyte* copy = (sbyte*)Alloc(length + 1);
        Buffer.MemoryCopy(text, copy, length, length);
        return copy;
    }

    public static string Text(sbyte* text)
    {
        return text == null ? "" : new string(text);
    }
}
