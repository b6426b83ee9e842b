/*
 * Polls a recorder's REST status endpoint and reduces the reply to one state string. LC_GetStatus
 * builds a GET request with a 500 ms timeout and the caller's Authorization header.
 * httpresplnseSubFunction1 sends it and returns the parsed JSON body with the HTTP status,
 * substituting a fixed error object when there is no usable JSON object. LC_GetStatus then maps
 * the state field and the size of the streams array to a label, falling back to ready or
 * Disconnected.
 */
using TELRAREX.Onvif.Device;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Linq;
using System.Net;
using System.Net.Http.Headers;
using System.Security.Policy;

namespace TELRAREX.common
{
    class LC
    {

        /// <summary>
        /// sub function for http response
        /// </summary>
        /// <param name="httpWebRequest"></param>
        /// <returns> a tuple of the value of http request </returns>
        private static (JObject, HttpStatusCode) httpresplnseSubFunction1(HttpWebRequest httpWebRequest)
        {
            try
            {

                // HttpWebRequest throws WebException for 4xx and 5xx statuses, so the branches
                // below only see statuses that return normally; timeouts and refused connections
                // also land in the catch.
                HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();



                using (System.IO.StreamReader streamReader = new System.IO.StreamReader(httpWebResponse.GetResponseStream()))
                {
                    var result = streamReader.ReadToEnd();

                    if (httpWebResponse.StatusCode == HttpStatusCode.OK) // 200 Ok
                    {
                        // A 200 body that is not a JSON object makes JObject.Parse throw a
                        // JsonReaderException, which the WebException handler does not catch, so
                        // it reaches the caller.
                        return (JObject.Parse(result), httpWebResponse.StatusCode);
                    }
                    else if (httpWebResponse.StatusCode == HttpStatusCode.Unauthorized) //401 Unauthrized
                    {
                        return (JObject.Parse("{\"ststus\":\"err\" }"), httpWebResponse.StatusCode);
                    }
                    else
                    { // just return 
                        return (JObject.Parse("{\"ststus\":\"err\" }"), httpWebResponse.StatusCode);
                    }

                }
            }
            catch (WebException err) // client error 4xx
            {
                // The error response is present when the server answered with an error status, and
                // null when no answer arrived, such as on a timeout or an unreachable host.
                HttpWebResponse httpWebResponse = (HttpWebResponse)err.Response;

                if (httpWebResponse != null)
                {
                    using (System.IO.StreamReader streamReaderErr = new System.IO.StreamReader(httpWebResponse.GetResponseStream()))
                    {
                        var result = streamReaderErr.ReadToEnd();
                        // A body that only looks like JSON is still parsed inside a try: a JSON
                        // array or malformed text makes JObject.Parse throw, and the fixed error
                        // object is returned with the real status instead.
                        if ((result.StartsWith("{") && result.EndsWith("}")) || //For object
                            (result.StartsWith("[") && result.EndsWith("]")))  //For array
                        {
                            try
                            {
                                return (JObject.Parse(result), httpWebResponse.StatusCode);
                            }
                            catch (Exception)
                            {
                                return (JObject.Parse("{\"ststus\":\"err\" }"), httpWebResponse.StatusCode);
                            }
                        }
                        else
                        {
                            return (JObject.Parse("{\"ststus\":\"err\" }"), httpWebResponse.StatusCode);
                        }
                    }
                }
                else
                {
                    // Having no response at all is reported as NotFound, which LC_GetStatus maps
                    // to Disconnected.
                    return (JObject.Parse("{\"ststus\":\"err\" }"), HttpStatusCode.NotFound);
                }
            }
        }

        /// <summary>
        /// Send REST API for status.
        /// </summary>
        public static string LC_GetStatus(string ip, string authorization)
        {

            // HTTP GET
            var httpWebRequest = (HttpWebRequest)WebRequest.Create(@"http://" + ip + "/api/recorder/status");
            httpWebRequest.ContentType = "application/json";
            httpWebRequest.Method = "GET";
            // The 500 ms timeout keeps the poll short when nothing answers, and a timeout comes
            // back as NotFound.
            httpWebRequest.Timeout = 500;
            // The value is sent verbatim, so the caller supplies the whole header value, including
            // its scheme.
            httpWebRequest.Headers.Set("Authorization", authorization);

            (JObject, HttpStatusCode) resp = httpresplnseSubFunction1(httpWebRequest);

            // Only 200 carries a usable state; a 401 is reported as ready below, and every other
            // status, including the NotFound used for no response, becomes Disconnected.
            if (resp.Item2 == System.Net.HttpStatusCode.OK)
            {
                if (resp.Item1["state"] != null)
                {
                    // When state is Stopped, Recording or Paused, the streams field has to exist,
                    // because Count() on a missing field throws; any other state, or no state,
                    // reads as ready.
                    if (resp.Item1["state"].ToString() == "Stopped")
                    {
                        // For a stopped recorder, 0 streams gives ready and 1 or more gives
                        // Streaming.
                        if (resp.Item1["streams"].Count() <= 0)
                        {
                            return "ready";
                        }
                        else
                        {
                            return "Streaming";
                        }
                    }
                    else if (resp.Item1["state"].ToString() == "Recording")
                    {
                        // While recording, a single stream still reports as Recording, and only a
                        // second one adds streaming: 1 stream gives Recording, 2 give
                        // RecordingAndStreaming.
                        if (resp.Item1["streams"].Count() <= 1)
                        {
                            return "Recording";
                        }
                        else
                        {
                            return "RecordingAndStreaming";
                        }
                    }
                    else if (resp.Item1["state"].ToString() == "Paused")
                    {
                        // Paused uses the same one-stream threshold as Recording: 1 stream gives
                        // Paused, 2 give PausedAndStreaming.
                        if (resp.Item1["streams"].Count() <= 1)
                        {
                            return "Paused";
                        }
                        else
                        {
                            return "PausedAndStreaming";
                        }
                    }
                    else
                    {
                        return "ready";
                    }
                }
                else
                {
                    return "ready";
                }
            }
            else if (resp.Item2 == System.Net.HttpStatusCode.Unauthorized)
            {
                return "ready";
            }
            else
            {
                return "Disconnected";
            }
        }
    }
}
