#!/bin/bash
# Part of the stand-in for the JCDL diagnostic unit: LED_blink.sh. On the unit it blinks the
# status LED; the stand-in has no LED and does nothing.
exit 0
