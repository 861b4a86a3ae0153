# form template library of the OCR engine stand-in, zones with data rules (see stubs/kernelapi_ocr.cpp, kernelapi_forms.cpp)
TEMPLATE DataRule1
SIZE 1700 2200 300 300
ZONE 635 245 833 310 0 0 0 2147483648 Gordon
RULE Upper & lower case|chars|A-Za-z
ZONE 635 380 808 445 0 0 0 2147483648 Gecco
RULE Upper case|chars|A-Z
ZONE 635 515 841 580 0 0 0 2147483648 Michael
RULE Upper & lower case|chars|A-Za-z
ZONE 635 650 934 715 0 0 0 2147483648 Manchaster
RULE List: Manchester, Pomáz|list|Manchester,Pomáz
ZONE 635 785 811 850 0 0 0 2147483648 78978
RULE Digits|chars|0-9
ZONE 635 920 899 985 0 0 0 2147483648 89096786
RULE Digits,(,)|chars|0-9()
ZONE 635 1055 771 1120 0 0 0 2147483648 Ohio
RULE List containing Ohio|list|Ohio,Texas,Utah
ZONE 635 1190 728 1255 0 0 0 2147483648 US
RULE List not containing US|list|Canada,Mexico
ZONE 635 1325 930 1394 0 0 0 2147483648 07/19/2013
RULE Digits, /|chars|0-9/
ZONE 635 1460 962 1525 0 0 0 2147483648 498-09-8906
RULE Digits, -|chars|0-9-
ZONE 635 1595 930 1664 0 0 0 2147483648 03/06/2013
RULE Digits, /|chars|0-9/
ZONE 635 1730 930 1799 0 0 0 2147483648 11/29/2013
RULE / not allowed|notchars|/
ZONE 635 1865 806 1940 0 0 0 2147483648 Sinlge
RULE Specified characters: S,i,n,g,l,e|chars|Single
ZONE 635 2000 952 2065 0 0 0 2147483648 CaliforniaLa
RULE Space not allowed|notchars|\s
END
