/*
 * Builds one game-status snapshot from a received message: the constructor deserializes its text
 * as dynamic JSON, and Parse copies each present field, turning clock strings into TimeSpans
 * through GetTime and each "scores" element into a Score. The parameterless constructor only sets
 * an empty score list.
 */
using System;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace MelbeVio.Status
{
  public class DataRow
  {
    public ReceivedMessage ReceivedMessage {get;set;}
    public string status { get; set; }
    public TimeSpan clock { get; set; }
    public TimeSpan shotClock { get; set; }
    public int clockRunning { get; set; }
    public int periodCurrent { get; set; }
    public string periodType { get; set; }
    public string periodStatus { get; set; }
    public int possession { get; set; }
    public int possessionArrow { get; set; }
    public List<Score> Scores { get; set; }

    public DataRow()
    {
      Scores = new List<Score>();
    }

    public DataRow(ReceivedMessage receivedMessage)
    {
      ReceivedMessage=receivedMessage;
      dynamic json=JsonConvert.DeserializeObject(receivedMessage.Text);
      Parse(json);
    }

    private void Parse(dynamic json)
    {

      // Keys missing from the JSON leave their defaults: null strings, zero ints and zero
      // TimeSpans.
      if(json["status"]!=null)status=json["status"].ToString();
      if(json["clock"]!=null)clock=GetTime(json["clock"].ToString());

      if(json["shotClock"]!=null)shotClock=GetTime(json["shotClock"].ToString());
      if(json["clockRunning"]!=null)clockRunning=int.Parse(json["clockRunning"].ToString());

      dynamic period=json["period"];
      if(period["current"]!=null)periodCurrent=int.Parse(period["current"].ToString());
      if(period["periodType"]!=null)periodType=period["periodType"].ToString();
      if(json["periodStatus"]!=null)periodStatus=json["periodStatus"].ToString();

      if(json["possession"]!=null)possession=int.Parse(json["possession"].ToString());
      if(json["possessionArrow"]!=null)possessionArrow=int.Parse(json["possessionArrow"].ToString());

      dynamic scores=json["scores"];
      // Scores is replaced by a new list with one Score per element of "scores".
      Scores=new List<Score>();
      foreach (dynamic score in scores)
      {
        Scores.Add(new Score(score));
      }

    }

    /// <summary>
    /// Splits "minutes:seconds:part" and multiplies the third part by 10 to get milliseconds, so
    /// "11:42:05" gives 11 min 42 s 50 ms.
    /// </summary>
    private TimeSpan GetTime(string timeS)
    {
      string[] times=timeS.Split(':');             
      return new TimeSpan(0,0,int.Parse(times[0]),int.Parse(times[1]),int.Parse(times[2])*10);
    }
  }
}
