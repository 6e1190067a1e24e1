/*
 * Event argument that carries one read-only text message to event handlers.
 */
using System;

namespace Dcide
  {
  public class MessageEvent : EventArgs
    {
    string message;

    public MessageEvent(string message)
      {
      this.message = message;
      }

    public string Message
      {
      get { return message; }
      }
    }
  }
