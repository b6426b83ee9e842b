/*
 * Builds fixed byte frames for device commands and sends two HTTP recorder commands. The
 * byte-array methods and fields only return frames, and sending them is left to the caller. Every
 * frame begins with 85, 240 and ends with 13. Its third byte equals the array length minus four,
 * and its fifth byte is 103 for the get-frames and 115 for the rest.
 */
using System.Net;

namespace TELRAREX.RealTime.Preview;

internal class ModbudTCPCommands
{
    public void Pause_Stop(string authorization, string ip = "192.168.1.148")
    {
        // Posts to the recorder pause path of the given host, with the authorization string set as
        // the header exactly as passed.
        HttpWebRequest pause_stop_request = (HttpWebRequest)WebRequest.Create("http://" + ip + "/api/recorder/pause");
        pause_stop_request.Method = "POST";
        pause_stop_request.Headers.Set("Authorization", authorization);

        // Any failure is swallowed, so the caller never learns whether the pause took effect.
        try
        {
            HttpWebResponse resopnse = (HttpWebResponse)pause_stop_request.GetResponse();
            resopnse.Close();
        }
        catch (System.Exception)
        {
        }
    }

    public void Pause_Resume(string authorization, string ip = "192.168.1.148")
    {
        // Mirrors Pause_Stop on the resume path; errors are likewise discarded.
        HttpWebRequest pause_stop_request = (HttpWebRequest)WebRequest.Create("http://" + ip + "/api/recorder/resume");
        pause_stop_request.Method = "POST";
        pause_stop_request.Headers.Set("Authorization", authorization);

        try
        {
            HttpWebResponse resopnse = (HttpWebResponse)pause_stop_request.GetResponse();
            resopnse.Close();
        }
        catch (System.Exception)
        {
        }
    }

    public byte[] commandArray_muteAudio(int channel = 1)
	{
		// Channel is offset by 48, so channel 1 gives 49 and channel 3 gives 51; above 207 the sum
		// exceeds 255 and no longer fits a byte.
		return new byte[11]
		{
			85,
			240,
			7,
			1,
			115,
			65,
			77,
			73,
			(byte)(48 + channel),
			49,
			13
		};
	}

	public byte[] commandArray_unmuteAudio(int channel = 1)
	{
		return new byte[11]
		{
			85,
			240,
			7,
			1,
			115,
			65,
			77,
			79,
			(byte)(48 + channel),
			48,
			13
		};
	}

	public byte[] commandArray_muteOutput(string Model = null)
	{
		// The match is exact and case-sensitive; null or any other model falls through to the
		// second frame, which differs only in the ninth byte (50 instead of 49).
		if (Model == "LC300" || Model == "LC300S" || Model == "LC203")
		{
			return new byte[11]
			{
				85,
				240,
				7,
				1,
				115,
				65,
				77,
				79,
				49,
				49,
				13
			};
		}
		return new byte[11]
		{
			85,
			240,
			7,
			1,
			115,
			65,
			77,
			79,
			50,
			49,
			13
		};
	}

	public byte[] commandArray_unmuteOutput(string Model = null)
	{
		// Uses the same model split as the mute frames, which differ from these only in the tenth
		// byte.
		if (Model == "LC300" || Model == "LC300S" || Model == "LC203")
		{
			return new byte[11]
			{
				85,
				240,
				7,
				1,
				115,
				65,
				77,
				79,
				49,
				48,
				13
			};
		}
		return new byte[11]
		{
			85,
			240,
			7,
			1,
			115,
			65,
			77,
			79,
			50,
			48,
			13
		};
	}

	public byte[] commandArray_startStream(int channel = 1)
	{
		// Start and stop frames differ only in the ninth byte: 2 here, 1 in
		// commandArray_stopStream.
		return new byte[10]
		{
			85,
			240,
			6,
			1,
			115,
			83,
			67,
			(byte)(48 + channel),
			2,
			13
		};
	}

	public byte[] commandArray_stopStream(int channel = 1)
	{
		return new byte[10]
		{
			85,
			240,
			6,
			1,
			115,
			83,
			67,
			(byte)(48 + channel),
			1,
			13
		};
	}

	public byte[] commandArray_getStream(int channel = 1)
	{
		return new byte[9]
		{
			85,
			240,
			5,
			1,
			103,
			83,
			67,
			(byte)(48 + channel),
			13
		};
	}

	public byte[] commandArray_getMute(int output = 1)
	{
		return new byte[10]
		{
			85,
			240,
			6,
			1,
			103,
			65,
			77,
			79,
			(byte)(48 + output),
			13
		};
	}

	public byte[] commandArray_getLayout()
	{
		return new byte[8]
		{
			85,
			240,
			4,
			1,
			103,
			76,
			79,
			13
		};
	}

	public byte[] commandArray_setmove(int channel = 1, string way = "s", int speed = 12)
	{
		// An unmatched way keeps 83, the same as "s"; speed is cast raw, so 12 becomes byte 12.
		int wayascii = 83;
		switch (way)
		{
		case "s":
			wayascii = 83;
			break;
		case "u":
			wayascii = 85;
			break;
		case "d":
			wayascii = 68;
			break;
		case "l":
			wayascii = 76;
			break;
		case "r":
			wayascii = 82;
			break;
		}
		return new byte[11]
		{
			85,
			240,
			7,
			1,
			115,
			67,
			77,
			(byte)wayascii,
			(byte)(48 + channel),
			(byte)speed,
			13
		};
	}

	public byte[] commandArray_setzoom(int channel = 1, string way = "i", int speed = 4)
	{
		int wayascii = 83;
		switch (way)
		{
		case "s":
			wayascii = 83;
			break;
		case "i":
			wayascii = 73;
			break;
		case "o":
			wayascii = 79;
			break;
		}
		return new byte[11]
		{
			85,
			240,
			7,
			1,
			115,
			67,
			90,
			(byte)wayascii,
			(byte)(48 + channel),
			(byte)speed,
			13
		};
	}

	public byte[] commandArray_setScene(int id = 1)
	{
		// Ids outside 0 to 9 become 1, and the id is cast raw rather than offset by 48, so id 5
		// gives byte 5.
		if (id > 9 || id < 0)
		{
			id = 1;
		}
		return new byte[9]
		{
			85,
			240,
			5,
			1,
			115,
			84,
			69,
			(byte)id,
			13
		};
	}

	public byte[] commandArray_setLayout(int id = 1)
	{
		return new byte[9]
		{
			85,
			240,
			5,
			1,
			115,
			76,
			79,
			(byte)id,
			13
		};
	}

	public byte[] commandArray_setMacro(int id = 1)
	{
		return new byte[9]
		{
			85,
			240,
			5,
			1,
			115,
			77,
			67,
			(byte)(48 + id),
			13
		};
	}

	public byte[] commandArray_setPresent(int channel = 1, int id = 1)
	{
		// Channel is offset by 48 but id is cast raw, so channel 2 with id 7 gives 50 and 7.
		return new byte[10]
		{
			85,
			240,
			6,
			1,
			115,
			67,
			80,
			(byte)(48 + channel),
			(byte)id,
			13
		};
	}

	public byte[] commandArray_savePresent(int channel = 1, int id = 1)
	{
		return new byte[10]
		{
			85,
			240,
			6,
			1,
			115,
			67,
			83,
			(byte)(48 + channel),
			(byte)id,
			13
		};
	}

	public byte[] commandArray_standby = new byte[9]
	{
		85,
		240,
		5,
		1,
		115,
		83,
		82,
		49,
		13
	};

	public byte[] commandArray_wakeup = new byte[9]
	{
		85,
		240,
		5,
		1,
		115,
		83,
		82,
		50,
		13
	};

	public byte[] commandArray_startRecord = new byte[8]
	{
		85,
		240,
		4,
		1,
		115,
		82,
		67,
		13
	};

	public byte[] commandArray_stopRecord = new byte[8]
	{
		85,
		240,
		4,
		1,
		115,
		83,
		80,
		13
	};

	/// <summary>
	/// Start and stop backup frames differ only in the eighth byte: 48 here, 49 for stop.
	/// </summary>
	public byte[] commandArray_startbackuptoUSB = new byte[9]
	{
		85,
		240,
		5,
		1,
		115,
		66,
		85,
		48,
		13
	};

	public byte[] commandArray_stopbackuptoUSB = new byte[9]
	{
		85,
		240,
		5,
		1,
		115,
		66,
		85,
		49,
		13
	};

	public byte[] commandArray_getState = new byte[8]
	{
		85,
		240,
		4,
		1,
		103,
		83,
		84,
		13
	};
}
