/*
 * Declares one callback through which implementers receive each SlotEvent passed to them.
 */
using UnityEngine;

public interface SlotEventListener 
{
    void HandleSlotEvent(SlotEvent e);
}
